// Stand-in for the Unity engine's built-in components and services (Transform, audio, animation,
// particles, lights, GUI textures, cameras, colliders, Physics.Raycast, QualitySettings, Debug,
// WWW.EscapeURL): the engine can't be had here. They hold and remember what the scripts set;
// nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>No parenting: local values are the world values.</summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip given to PlayOneShot, in order.</summary>
        public List<AudioClip> playedClips { get; private set; } = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => playedClips.Add(clip);
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        internal override Component CloneFor(GameObject owner)
        {
            var c = (AudioSource)base.CloneFor(owner);
            c.playedClips = new List<AudioClip>();
            return c;
        }
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>Every clip started with Play, in order.</summary>
        public List<string> played { get; } = new List<string>();
        /// <summary>Every clip queued with CrossFadeQueued, in order.</summary>
        public List<string> queued { get; } = new List<string>();

        /// <summary>
        /// Any name gives a state here, and a new one is made when the name is unknown, unlike
        /// Unity, which gives null for a clip the component doesn't have.
        /// </summary>
        public AnimationState this[string name] =>
            states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        /// <summary>
        /// Always reports success here, unlike Unity, which returns false when the named clip can't
        /// be played.
        /// </summary>
        public bool Play(string animation) { played.Add(animation); return true; }
        public void CrossFadeQueued(string animation) => queued.Add(animation);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }

        /// <summary>Whether a screen point falls in the texture's rectangle: its position as a
        /// fraction of the screen, offset by the pixel inset.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            var p = transform.position;
            var inset = pixelInset;
            return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height)
                .Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public Vector2 pixelOffset { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float farClipPlane { get; set; } = 1000f;
        public float fieldOfView { get; set; } = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera mainCamera => Engine.Live.Where(g => g.activeSelf && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A ray from the camera through a screen point, for a perspective view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect,
                (position.y / Screen.height * 2 - 1) * tan, 1);
            // The ray starts at the camera's position and ignores the camera's rect, unlike Unity,
            // which starts it on the near clip plane and maps the point through the viewport.
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }

    public class CharacterController : Collider
    {
        /// <summary>Set by the host.</summary>
        public bool isGrounded { get; set; }
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Only shifts the position, with no collision check and no return value, unlike Unity,
        /// which stops the move at colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        /// <summary>The nearest active collider whose box (its position and scale) the ray crosses
        /// within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Engine.Live.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Collider>())
            {
                if (!c.enabled) continue;
                // Every collider is tested as a box from its position and scale, ignoring rotation
                // and real shape, and a ray starting inside a box hits it at distance 0, unlike
                // Unity, which tests the real collider shape and doesn't report colliders the ray
                // starts inside.
                float? d = Cross(ray, c.transform.position, c.transform.localScale);
                if (d is float t && t <= distance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                }
            }
            return best != float.MaxValue;
        }

        static float? Cross(Ray ray, Vector3 center, Vector3 size)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { center.x, center.y, center.z };
            float[] s = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < c[i] - s[i] || o[i] > c[i] + s[i]) return null;
                    continue;
                }
                float t1 = (c[i] - s[i] - o[i]) / d[i], t2 = (c[i] + s[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return null;
            }
            return near;
        }
    }

    public static class QualitySettings
    {
        internal static int level;
        /// <summary>
        /// The second argument is ignored here.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Write("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) =>
            Write($"DrawRay {start} {dir}");

        static void Write(string line)
        {
            Engine.Logs.Add(line);
            Console.WriteLine(line);
        }
    }

    public class WWW
    {
        /// <summary>Escapes UTF-8 text for a URL's query.</summary>
        public static string EscapeURL(string s) => System.Web.HttpUtility.UrlEncode(s, System.Text.Encoding.UTF8);
    }
}
