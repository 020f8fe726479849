// Stand-in for Unity's engine (not Unity itself): values and the components the game's scripts
// use. There is no physics engine, renderer or sound device: these only keep what is set.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Keeps a velocity that AddForce raises, at mass 1.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float scale = mode == ForceMode2D.Impulse ? 1 : Time.deltaTime;
            velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
        }
    }

    /// <summary>Keeps a velocity that AddForce raises, at mass 1, as a force over one step.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(float x, float y, float z) => velocity = new Vector3(
            velocity.x + x * Time.deltaTime, velocity.y + y * Time.deltaTime, velocity.z + z * Time.deltaTime);
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Collision
    {
        public Transform transform;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    /// <summary>A blank placeholder clip with a name.</summary>
    public class AudioClip : Object
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        /// <summary>The clip that Play last started.</summary>
        public AudioClip played;

        public void Play() => played = clip;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text = "";
    }
}
