/*
 * Shared setup for the game tests. New loads a fresh scene, clears saved prefs, fixes the screen
 * size, captures console output, and builds a camera, a SoundManager with one clip per SoundName
 * and a ParticlesController. The static sound, particles and log fields are replaced on each New.
 * Make, Child, Hidden and Item build objects. Touch turns a world point into screen pixels through
 * the main camera and runs a frame, Drag chains Began, Moved and Ended, and Playing lists the
 * names of the clips now sounding.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game tests share the stand-in's one world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What many game tests need: a new scene with a camera, SoundManager and ParticlesController, and a finger.
static class World
{
    public static SoundManager sound;
    public static ParticlesController particles;
    public static StringWriter log;

    public static void New(string scene = "Test")
    {
        SceneManager.LoadScene(scene);
        // Prefs are cleared so values such as bowl or Animtype from an earlier test can't leak in.
        PlayerPrefs.DeleteAll();
        // A fixed 1920 by 1080 screen keeps Touch's pixel math the same for every test.
        Screen.SetResolution(1920, 1080, true);
        Console.SetOut(log = new StringWriter());
        Make<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
        sound = Make<SoundManager>("SoundManager", s =>
        {
            // Clips are named after the SoundName entries, so Playing reports names like drag or
            // doneTask; each clip is 44100 mono samples at 44100 Hz, one second long.
            s.sounds = Enum.GetNames(typeof(SoundName)).Select(n => AudioClip.Create(n, 44100, 1, 44100, false)).ToArray();
            // Seven sources fill the manager's slots in order, and Playing checks all of them.
            var src = Enumerable.Range(0, 7).Select(i => s.gameObject.AddComponent<AudioSource>()).ToArray();
            (s.src1, s.src2, s.src3, s.src4, s.src5, s.defaultsrc, s.srcloop) = (src[0], src[1], src[2], src[3], src[4], src[5], src[6]);
        });
        particles = Make<ParticlesController>("Particles", p =>
        {
            p.clickParticle = Child("click", default, p.transform);
            p.ColParticles = Child("collision", default, p.transform);
            p.taskDone = Child("taskDone", default, p.transform);
            // The collision and taskDone holders each get two hidden children.
            for (int i = 0; i < 2; i++)
            {
                Hidden("burst" + i, p.ColParticles.transform);
                Hidden("done" + i, p.taskDone.transform);
            }
        });
        Engine.Frame();
    }

    // Built inactive, set as a scene would, then activated, so OnEnable sees the fields.
    public static T Make<T>(string name, Action<T> set = null) where T : Component, new()
    {
        var o = new GameObject(name);
        o.SetActive(false);
        T component = o.AddComponent<T>();
        set?.Invoke(component);
        o.SetActive(true);
        return component;
    }

    /// <summary>
    /// The at value is a world position, even when a parent is given.
    /// </summary>
    public static GameObject Child(string name, Vector3 at = default, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = at;
        return o;
    }

    public static GameObject Hidden(string name, Transform parent = null)
    {
        GameObject o = Child(name, default, parent);
        o.SetActive(false);
        return o;
    }

    // An item a finger can drag: a sprite, a box and Draging.
    public static GameObject Item(string name, Vector3 at, Transform parent = null)
    {
        GameObject o = Child(name, at, parent);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<BoxCollider2D>();
        o.AddComponent<Draging>().spriteToChange = new Sprite[0];
        return o;
    }

    /// <summary>
    /// Maps the world offset from the camera to pixels. An offset of 0 lands mid-screen (x = 960 of
    /// 1920), and an offset of orthographicSize times aspect in x, or orthographicSize in y, lands
    /// on the right or top edge.
    /// </summary>
    public static void Touch(TouchPhase phase, Vector3 world)
    {
        Camera camera = Camera.main;
        Vector3 d = world - camera.transform.position;
        Input.SetTouch(phase, new Vector2((d.x / (camera.orthographicSize * camera.aspect) + 1) / 2 * Screen.width,
            (d.y / camera.orthographicSize + 1) / 2 * Screen.height));
        Engine.Frame();
    }

    public static void Drag(Vector3 from, Vector3 to)
    {
        Touch(TouchPhase.Began, from);
        Touch(TouchPhase.Moved, to);
        Touch(TouchPhase.Ended, to);
    }

    public static Vector3 At(float x, float y)
    {
        return new Vector3(x, y, 0);
    }

    /// <summary>
    /// Counts direct children whose own active flag is on, whatever the parent's state.
    /// </summary>
    public static int Active(GameObject parent)
    {
        return Enumerable.Range(0, parent.transform.childCount).Count(i => parent.transform.GetChild(i).gameObject.activeSelf);
    }

    public static string[] Playing()
    {
        return sound.gameObject.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
    }
}
