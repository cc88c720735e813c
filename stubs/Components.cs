// Stand-in for the Unity engine's components that the scripts use: each keeps what it is given, so
// it can be read back through Unity's own getters; nothing is drawn or heard. The NavMeshAgent
// moves straight toward its destination, with no navigation mesh.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters;
        Dictionary<string, float> Parameters { get { return parameters ??= new Dictionary<string, float>(); } }

        public void SetTrigger(string name) { Parameters[name] = 1f; }
        public void SetBool(string name, bool value) { Parameters[name] = value ? 1f : 0f; }
        public void SetFloat(string name, float value) { Parameters[name] = value; }
        public bool GetBool(string name) { return GetFloat(name) != 0f; }
        public float GetFloat(string name) { return Parameters.TryGetValue(name, out float v) ? v : 0f; }

        internal override Component CloneTo(GameObject target)
        {
            Animator a = (Animator)base.CloneTo(target);
            a.parameters = null;
            return a;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: the last clip played with PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    public class Material : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }
}

namespace UnityEngine.UI
{
    public class CanvasRenderer
    {
        Color color = Color.white;
        public Color GetColor() { return color; }
        public float GetAlpha() { return color.a; }
        public void SetColor(Color value) { color = value; }
        public void SetAlpha(float alpha) { color.a = alpha; }
    }

    // Cross fades take their target at once.
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            canvasRenderer.SetColor(useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, canvasRenderer.GetAlpha()));
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Resume() { isStopped = false; }

        internal override void Tick()
        {
            velocity = Vector3.zero;
            if (!hasPath || isStopped) return;
            Vector3 toTarget = destination - transform.position;
            float step = speed * Time.deltaTime;
            Vector3 move = toTarget.magnitude <= step ? toTarget : toTarget.normalized * step;
            hasPath = toTarget.magnitude > step;
            transform.position = transform.position + move;
            velocity = move / Time.deltaTime;
        }
    }
}
