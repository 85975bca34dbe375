// Stand-in for the Unity engine's scene components (Camera, Light, AudioSource, ParticleSystem,
// Rigidbody, Collider, Collision, Texture2D, Sprite) and WWW: not the engine, nothing is rendered,
// played, simulated or downloaded; only the members that src/ and the host call.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox,
        SolidColor
    }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags;
        public Color backgroundColor;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Array.Find(FindObjectsOfType<Camera>(), camera => camera.gameObject.CompareTag("MainCamera")); }
        }
    }

    public class Light : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool playOnAwake = true;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1, startSpeed = 1, startLifetime = 1;
        public bool isPlaying;

        public void Clear()
        {
            isPlaying = false;
        }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
    }

    public struct ContactPoint
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;

        /// <summary>
        /// The host builds the collision that the physics would report.
        /// </summary>
        public Collision(GameObject other, int contactCount)
        {
            gameObject = other;
            contacts = new ContactPoint[contactCount];
        }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    /// <summary>
    /// The avatar download from a server that can't be had: downloads nothing.
    /// </summary>
    public class WWW
    {
        public WWW(string url)
        {
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
        }
    }
}
