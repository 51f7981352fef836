// Stand-in of the Unity engine (not Unity's code): there is no renderer, only the values the
// scripts set and read.
namespace UnityEngine
{
    public class Material : Object
    {
        public Vector2 mainTextureOffset;

        /// <summary>
        /// Only "_MainTex" is kept here and any other name is dropped, whereas Unity sets the
        /// offset of whichever texture property is named.
        /// </summary>
        public void SetTextureOffset(string name, Vector2 value)
        {
            if (name == "_MainTex")
            {
                mainTextureOffset = value;
            }
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public string sortingLayerName;
        public int sortingOrder;

        /// <summary>A unit quad scaled by the transform.</summary>
        public Bounds bounds => new Bounds { size = new Vector3(transform.localScale.x, transform.localScale.y, 0f) };
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
                return cameras.Length > 0 ? cameras[0].GetComponent<Camera>() : null;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, while Unity reports the actual screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>The stand-in's own: the clip it last played, since nothing can be heard.</summary>
        public AudioClip played;

        // A disabled source plays nothing.
        public void Play()
        {
            if (enabled)
            {
                isPlaying = true;
                played = clip;
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
            {
                played = clip;
            }
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
