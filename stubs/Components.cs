// Stand-in for the Unity engine's components (UnityEngine): camera, renderer, light, audio, animation,
// navigation and colliders, holding only the members the scripts call. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float HalfHeight { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return Screen.width / (float)Screen.height; } }

        Vector3 Direction(Vector3 screen)
        {
            return new Vector3((screen.x / Screen.width * 2 - 1) * HalfHeight * Aspect, (screen.y / Screen.height * 2 - 1) * HalfHeight, 1f);
        }

        /// <summary>z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * (Direction(position) * position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.rotation * Direction(position));
        }

        internal bool Sees(Vector3 point)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return l.z > 0.3f && Math.Abs(l.y) <= l.z * HalfHeight && Math.Abs(l.x) <= l.z * HalfHeight * Aspect;
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal bool visible;
        internal override void Cloned() { material = new Material { color = material.color }; visible = false; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Texture2D : Object { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    /// <summary>Plays nothing: a clip counts as playing for its length, in real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        double playingUntil;

        public bool isPlaying { get { return Engine.realNow < playingUntil; } }

        public void Play()
        {
            if (clip != null) playingUntil = Engine.realNow + clip.length;
        }

        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot != null) playingUntil = Math.Max(playingUntil, Engine.realNow + oneShot.length);
        }

        public void Stop() { playingUntil = 0; }
    }

    public class AudioListener : Behaviour { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationState
    {
        public float speed = 1f;
        public int layer;
        public WrapMode wrapMode;
    }

    /// <summary>The clip played last is the playing one; nothing is animated.</summary>
    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool Play() { return Play(""); }
        /// <summary>
        /// Always returns true, even for a clip the object does not have, whereas Unity returns
        /// false when there is no such clip. Play() records an empty name rather than playing the
        /// default clip.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) { playing = animation; }
        /// <summary>
        /// fadeLength is ignored and the switch is immediate, unlike Unity, which blends over that
        /// time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) { return playing == name; }

        internal override void Cloned() { states = new Dictionary<string, AnimationState>(states); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// Here a trigger is a bool that stays true because no transition ever consumes it. Unity
        /// resets a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) { bool v; return parameters.TryGetValue(name, out v) && v; }
        internal override void Cloned() { parameters = new Dictionary<string, bool>(parameters); }
    }

    /// <summary>There is no navmesh: each frame the agent moves its object straight toward the destination.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;

        /// <summary>
        /// Always returns true, whereas Unity returns false when the destination request fails.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (hasDestination) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Min { get { return transform.position; } }
        internal virtual Vector3 Max { get { return transform.position; } }

        internal bool Overlaps(Collider o)
        {
            Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        /// <summary>Slab test; a ray that starts inside the box does not hit it.</summary>
        internal bool Hit(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 min = Min, max = Max, o = ray.origin, d = ray.direction;
            if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) return false;
            float near = 0f, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    /// <summary>An axis-aligned box at its object.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// The box ignores the object's rotation and scale, both of which Unity applies to a
        /// BoxCollider.
        /// </summary>
        internal override Vector3 Min { get { return transform.position + center - size / 2; } }
        internal override Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>The nearest collider of an active object along the ray.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Engine.Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Engine.Raycast(ray, out hitInfo, maxDistance, layerMask);
        }
    }
}
