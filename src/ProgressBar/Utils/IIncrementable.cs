namespace ProgressBar.Utils
{
    /// <summary>
    /// A progress value that can be raised by an amount in percent.
    /// </summary>
    public interface IIncrementable
    {
        void IncrementValue(float inc);
    }

    /// <summary>
    /// A progress value that can be lowered by an amount in percent.
    /// </summary>
    public interface IDecrementable
    {
        void DecrementValue(float dec);
    }
}
