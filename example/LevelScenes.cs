using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        static void Level1() { }
        static void Level2() { }
        static void Level3() { }
        static void ControlsScene() { }
    }
}
