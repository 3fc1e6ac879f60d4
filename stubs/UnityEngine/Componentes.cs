// Stand-in for the Unity engine, written from the game's calls: the built-in components. Nothing is
// simulated or drawn: they keep what the game sets on them, for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        /// <summary>The engine's default force mode: velocity grows by force × fixedDeltaTime / mass.</summary>
        public void AddForce(Vector3 pFuerza)
        {
            velocity += pFuerza * Time.fixedDeltaTime / mass;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>A contact; the host makes one when it delivers a collision.</summary>
    public class Collision
    {
        public Collision(Collider pCollider) { collider = pCollider; }

        public Collider collider { get; private set; }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled scene camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Motor.darObjetos())
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy) return c;
                }
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string pNombre) { name = pNombre; }
    }

    public class Sprite : Object
    {
        public Sprite(string pNombre) { name = pNombre; }
    }

    public class Font : Object { }

    public class Material : Object
    {
        [NonSerialized] private readonly Dictionary<string, Color> colores = new Dictionary<string, Color>();

        public void SetColor(string pNombre, Color pColor) { colores[pNombre] = pColor; }
        public Color GetColor(string pNombre) { return colores.TryGetValue(pNombre, out Color c) ? c : Color.black; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        [NonSerialized] private Material propio;

        public Material material
        {
            get { return propio ?? (propio = new Material()); }
            set { propio = value; }
        }

        /// <summary>A unit mesh, scaled by its transform.</summary>
        public Bounds bounds { get { return new Bounds(transform.localScale); } }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public Font font;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] private HashSet<string> triggers;

        public float speed = 1f;

        public void SetTrigger(string pNombre) { (triggers ?? (triggers = new HashSet<string>())).Add(pNombre); }
        public void ResetTrigger(string pNombre) { if (triggers != null) triggers.Remove(pNombre); }

        /// <summary>Whether the trigger is set and not reset: the host reads it, no animation plays.</summary>
        public bool tieneTrigger(string pNombre) { return triggers != null && triggers.Contains(pNombre); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        internal Gradient gradiente;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule { sistema = this }; } }

        /// <summary>A handle onto its particle system, as in the engine.</summary>
        public struct ColorOverLifetimeModule
        {
            internal ParticleSystem sistema;
            public Gradient color { get { return sistema.gradiente; } set { sistema.gradiente = value; } }
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }
}
