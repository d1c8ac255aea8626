// Engine stand-in: the built-in components whose state these scripts read and write (animation,
// audio, physics, particles, navigation and UI); a played sound is written as one console line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public struct AnimatorStateInfo
    {
        public int nameHash;
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        AnimatorStateInfo state;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>
        /// Fixed at one; Unity counts the layers of the assigned controller.
        /// </summary>
        public int layerCount => 1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
        /// <summary>
        /// The layer index is ignored and one shared state is returned, whereas Unity keeps a state
        /// for each layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state;
        public void Play(int stateNameHash, int layer, float normalizedTime) => state = new AnimatorStateInfo { nameHash = stateNameHash, normalizedTime = normalizedTime };
        /// <summary>
        /// Adds raw seconds to normalizedTime, whereas Unity advances normalized time by elapsed
        /// time over the clip's length.
        /// </summary>
        public void Update(float deltaTime) => state.normalizedTime += deltaTime;
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimationClip this[string name]
        {
            get => clips.TryGetValue(name, out AnimationClip c) ? c : null;
            set => clips[name] = value;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play() => Sound(clip);
        public void PlayOneShot(AudioClip oneShot) => Sound(oneShot);

        void Sound(AudioClip c)
        {
            // Writes a console line where Unity plays audio.
            if (c != null && isActiveAndEnabled) Console.WriteLine($"sound: {c.name} on {gameObject.name} at volume {volume}");
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class ParticleSystem : Component
    {
        float startSize = 1f;

        public MainModule main => new MainModule(this);

        /// <summary>A view of its system: what is written to it is written to the system.</summary>
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve startSize
            {
                get => system.startSize;
                // Keeps only the constant, whereas Unity keeps the whole curve.
                set => system.startSize = value.constant;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>While enabled, moves straight to its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        float speed = 3.5f;
        Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        /// <summary>
        /// Moves in a straight line at full speed and turns at once, ignoring any navigation mesh,
        /// acceleration and angular speed, unlike Unity.
        /// </summary>
        internal override void EngineUpdate()
        {
            if (!hasPath) return;
            Vector3 toGo = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (toGo.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(new Vector3(toGo.x, 0, toGo.z).magnitude > 1e-4f ? new Vector3(toGo.x, 0, toGo.z) : transform.forward);
            transform.position = toGo.magnitude <= step ? destination : transform.position + toGo.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
