/*
 * Builds in code a camera, a SoundManager with generated clips and audio sources, a particles
 * object with named children, a hidden grid, a bowl and two part and target pairs, then runs one
 * frame so every Start has run. Each pass drags whichever part is first under "parts" onto the
 * next target through Drag, which feeds touch phases one frame at a time. It then prints whether
 * the part was moved under the target and deactivated, which sources play and whether the grid
 * shows, and finally runs 1.5 s of frames and prints where the bowl ended up.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part for one making step: builds in code what its scene holds, then drags each part
// onto its target through the stand-in's touches and frames, printing what happens.
var camera = new GameObject("Main Camera").AddComponent<Camera>();
camera.transform.position = new Vector3(0, 0, -10);

var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
// One clip per SoundName in enum order, each 44100 samples at 44100 Hz, so one second long.
sound.sounds = Enum.GetNames(typeof(SoundName)).Select(n => AudioClip.Create(n, 44100, 1, 44100, false)).ToArray();
sound.src1 = sound.gameObject.AddComponent<AudioSource>();
sound.src2 = sound.gameObject.AddComponent<AudioSource>();
sound.src3 = sound.gameObject.AddComponent<AudioSource>();
sound.src4 = sound.gameObject.AddComponent<AudioSource>();
sound.src5 = sound.gameObject.AddComponent<AudioSource>();
sound.defaultsrc = sound.gameObject.AddComponent<AudioSource>();
sound.srcloop = sound.gameObject.AddComponent<AudioSource>();

var particles = new GameObject("Particles").AddComponent<ParticlesController>();
particles.clickParticle = Child(particles.transform, "click");
particles.ColParticles = Child(particles.transform, "collision");
particles.taskDone = Child(particles.transform, "taskDone");
Child(particles.ColParticles.transform, "burst1");
Child(particles.ColParticles.transform, "burst2");

var grid = new GameObject("grid");
grid.SetActive(false);

// The bowl is inactive while the helper is added and disabled, so Awake and OnEnable wait;
// SetActive(true) then sends Awake but skips OnEnable because the helper is disabled, and no tween
// starts until something enables it.
var bowl = new GameObject("bowl");
bowl.SetActive(false);
var helper = bowl.AddComponent<iTweenMoveHelper>();
helper.enabled = false;
helper.EndPoint = new Vector3(0, -2, 0);
bowl.SetActive(true);

var parts = new GameObject("parts");
var targets = new GameObject[2];
for (int i = 0; i < 2; i++)
{
    var part = Child(parts.transform, "part" + (i + 1));
    // Parts sit at x = -4 and targets at x = 4, both at y = 2 and y = -1.
    part.transform.position = new Vector3(-4, 2 - 3 * i, 0);
    part.AddComponent<SpriteRenderer>();
    part.AddComponent<BoxCollider2D>();
    part.AddComponent<Draging>().spriteToChange = new Sprite[0];

    var target = targets[i] = new GameObject("target" + (i + 1));
    target.transform.position = new Vector3(4, 2 - 3 * i, 0);
    target.AddComponent<SpriteRenderer>();
    target.AddComponent<PolygonCollider2D>();
    var col = target.AddComponent<partsCol>();
    col.parentObj = parts.transform;
    col.bowl = bowl;
    col.grid = grid;
}
Engine.Frame();

foreach (var goal in targets)
{
    // Child 0 is the second part only if the first drag moved the first part under its target;
    // otherwise the same part is dragged again.
    var part = parts.transform.GetChild(0).gameObject;
    Drag(part.transform.position, goal.transform.position);
    Console.WriteLine($"{part.name} dragged onto {goal.name}: taken in {part.transform.parent == goal.transform && !part.activeSelf}");
    Console.WriteLine("  sounds: " + string.Join(", ", sound.gameObject.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name)));
    Console.WriteLine("  grid shown: " + grid.activeSelf);
}
// 90 frames of 1/60 s.
Engine.Run(1.5f);
Console.WriteLine("bowl at " + bowl.transform.position + ", end point " + helper.EndPoint);

static GameObject Child(Transform parent, string name)
{
    var child = new GameObject(name);
    child.transform.parent = parent;
    return child;
}

// A finger lands at one world point, moves to another and lifts.
static void Drag(Vector3 from, Vector3 to)
{
    foreach (var (phase, at) in new[] { (TouchPhase.Began, from), (TouchPhase.Moved, to), (TouchPhase.Ended, to) })
    {
        // Inverts ScreenToWorldPoint for a camera at x = y = 0: with size 5 and a 1920x1080
        // screen, world (4, 2) gives (4 / 8.889 + 1) / 2 * 1920 = 1392 and (2 / 5 + 1) / 2 * 1080
        // = 756.
        Input.SetTouch(phase, new Vector2((at.x / (Camera.main.orthographicSize * Camera.main.aspect) + 1) / 2 * Screen.width,
            (at.y / Camera.main.orthographicSize + 1) / 2 * Screen.height));
        // One frame per phase, so Update sees Began, Moved and Ended on successive frames.
        Engine.Frame();
    }
}
