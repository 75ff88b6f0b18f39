// Stand-in for Unity's bodies, colliders, renderers, assets and attributes, and for the UI Text,
// TextMeshPro and Timeline parts the scripts use: not Unity. There is no collision detection and no
// drawing: these parts hold state for the scripts and the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float mass = 1;
        public bool freezeRotation;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; }

        public ContactPoint2D(Vector2 point)
        {
            this.point = point;
        }
    }

    /// <summary>
    /// A contact the host reports, with the other object and the contact points.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }

        public Collision2D(GameObject other, params Vector2[] points)
        {
            gameObject = other;
            contacts = Array.ConvertAll(points, p => new ContactPoint2D(p));
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
    }

    public class LineRenderer : Component
    {
        public float startWidth, endWidth;
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first live camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var camera in FindObjectsOfType<Camera>())
                    if (camera.gameObject.CompareTag("MainCamera")) return camera;
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Gradient
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            FillLists(instance);
            return instance;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        // Empty until something sets it, as in Unity.
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused, Playing
    }

    public class PlayableDirector : Behaviour
    {
        public double time;
        public PlayState state { get; private set; }

        public void Play() => state = PlayState.Playing;

        /// <summary>
        /// Stopping also rewinds, so the next Play starts from the beginning.
        /// </summary>
        public void Stop()
        {
            state = PlayState.Paused;
            time = 0;
        }
    }
}
