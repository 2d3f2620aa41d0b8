// Stand-in for Unity's engine (UnityEngine): the built-in components the scripts use, plain. Sound
// records what played, the animator keeps parameters and a state the host sets, the agent walks
// straight, the rigidbody moves by its velocity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() { played.Add(clip); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) { return this.name == name; }
    }

    public class Animator : Behaviour
    {
        // Full state names, such as "Base Layer.stand_idle", set by the host.
        public string currentState, nextState;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { name = currentState }; }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { name = nextState }; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        void Update() { transform.position = transform.position + velocity * Time.deltaTime; }
    }

    public class MeshRenderer : Behaviour { }
    public class BoxCollider : Behaviour { }
}

namespace UnityEngine.AI
{
    // Walks straight to its destination at speed and stops at stoppingDistance; Stop holds it,
    // as in Unity, until Resume.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public Vector3 destination;
        public bool isStopped;
        bool hasDestination;
        public Vector3 desiredVelocity { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        void Update()
        {
            Vector3 way = destination - transform.position;
            float left = way.magnitude - stoppingDistance;
            desiredVelocity = isStopped || !hasDestination || left <= 0 ? Vector3.zero : way * (speed / way.magnitude);
            if (desiredVelocity.magnitude > 0)
                transform.position = transform.position + way * (System.Math.Min(speed * Time.deltaTime, left) / way.magnitude);
        }
    }
}
