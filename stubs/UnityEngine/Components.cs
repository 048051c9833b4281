// Stand-in for Unity's rendering, audio and camera components (UnityEngine): they keep state; nothing is drawn or heard.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public enum SpriteMaskInteraction
    {
        None,
        VisibleInsideMask,
        VisibleOutsideMask
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public SpriteMaskInteraction maskInteraction;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here; Unity's Rebind rebinds the animated properties.
        /// </summary>
        public void Rebind()
        {
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Plays from Play() until Stop() or until the clip's length has passed, unless it loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startTime;

        public bool isPlaying => playing && clip != null && (loop || Time.time < startTime + clip.length);

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    // Orthographic: the screen maps to the camera's position plus or minus (size * aspect, size).
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        float? fixedAspect;

        public static Camera main
        {
            get
            {
                // Takes the first enabled camera on an active object in creation order, with no
                // tag check; Unity's Camera.main looks for the enabled camera tagged MainCamera.
                foreach (GameObject o in Engine.objects)
                {
                    var camera = o.GetComponent<Camera>();
                    if (camera != null && camera.enabled && o.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public float aspect
        {
            get { return fixedAspect ?? (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(
                at.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                at.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
                at.z + position.z);
        }
    }
}
