// Stand-in for the Unity engine: time, input, sound, sprites, colliders and the rest the scripts
// call. Nothing is drawn or heard, and there is no physics solver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Set by the Host each frame.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    /// <summary>Unity's key names: "w", "up", "space".</summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Material material;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    /// <summary>A blank placeholder for the art.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder.</summary>
    public class Material : Object
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
        }

        /// <summary>Moves the transform at once.</summary>
        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>Records that quitting was asked.</summary>
        public static void Quit()
        {
            Host.QuitAsked = true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene takes over at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>Empty placeholder: the scripts only name this namespace.</summary>
    public class SpriteAtlas
    {
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Empty placeholder: the scripts only name this namespace.</summary>
    public class AudioMixer
    {
    }
}
