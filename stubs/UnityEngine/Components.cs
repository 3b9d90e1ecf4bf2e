// Stand-in for the Unity engine: the built-in components that the scripts call, as plain holders of
// their values, with plain physics (spheres of a bounding radius) and a navigation agent that walks
// straight to its destination.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal virtual float Radius { get { return 0.5f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override float Radius { get { return System.Math.Max(size.x, System.Math.Max(size.y, size.z)) / 2; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;

        internal override float Radius { get { return System.Math.Max(radius, height / 2); } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public sealed class Collision
    {
        public Collision(Collider other) { collider = other; }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) { velocity += force * Engine.FrameTime; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) { velocity += force * Engine.FrameTime; }
    }

    public static class Physics
    {
        internal static void Step(List<Component> live)
        {
            List<(Component, Vector3, float, bool)> colliders = new List<(Component, Vector3, float, bool)>();
            foreach (Component component in live)
            {
                if (component is Rigidbody body)
                {
                    body.transform.position += body.velocity * Time.deltaTime;
                }
                else if (component is Rigidbody2D body2D)
                {
                    body2D.transform.position += (Vector3)(body2D.velocity * Time.deltaTime);
                }
                else if (component is Collider collider && collider.enabled && !collider.destroyed)
                {
                    colliders.Add((collider, collider.transform.position + collider.transform.rotation * collider.center, collider.Radius, collider.isTrigger));
                }
                else if (component is Collider2D collider2D && collider2D.enabled && !collider2D.destroyed)
                {
                    colliders.Add((collider2D, collider2D.transform.position, collider2D.radius, collider2D.isTrigger));
                }
            }
            Engine.UpdateContacts(colliders);
        }

        /// <summary>The nearest enabled collider on an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider collider in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>())
            {
                if (!collider.enabled)
                {
                    continue;
                }
                Vector3 toCentre = collider.transform.position + collider.center - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float apart = toCentre.sqrMagnitude - along * along;
                float r = collider.Radius;
                if (apart > r * r)
                {
                    continue;
                }
                float distance = along - (float)System.Math.Sqrt(r * r - apart);
                if (distance < 0)
                {
                    distance = 0;
                }
                if (distance <= nearest && along >= 0)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>No screen is drawn: the ray leaves the camera along its view.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool enableEmission = true;
        internal float startSize = 1f;
        internal float startSizeMultiplier = 1f;
        double playedAt;

        public MainModule main { get { return new MainModule(this); } }

        public void Play() { playedAt = Engine.time; }

        /// <summary>True until duration has passed since the system was played or enabled.</summary>
        public bool IsAlive(bool withChildren)
        {
            return Engine.time - playedAt < duration
                || (withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false)));
        }

        void OnEnable() { Play(); }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public float startSize { get { return system.startSize; } set { system.startSize = value; } }
            public float startSizeMultiplier { get { return system.startSizeMultiplier; } set { system.startSizeMultiplier = value; } }
        }
    }

    public class ParticleEmitter : Component
    {
        public int particleCount;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Texture2D : Object
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        // No navmesh: while enabled the agent walks straight toward its destination.
        void Update()
        {
            if (hasDestination)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            }
        }
    }
}
