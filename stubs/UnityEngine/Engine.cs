// Stand-in for Unity's player loop (UnityEngine): the host (an example, a test) drives frames through Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static int frameCount;

        // One frame: time, Starts, Updates, invokes, coroutines, trigger contacts, then touches move on.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            var behaviours = objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", new object[0]);
                }
            }
            // Only those running as the pass begins; one switched on during it updates next frame.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => Runs(b) && b.started).ToArray())
            {
                if (Runs(behaviour))
                {
                    Send(behaviour, "Update", new object[0]);
                }
            }
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToArray())
            {
                if (invokes.Remove(invoke))
                {
                    Send(invoke.owner, invoke.method, new object[0]);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.frame < frameCount && coroutine.resumeAt <= Time.time)
                {
                    Step(coroutine);
                }
            }
            Contacts();
            Input.NextFrame();
        }

        // Frames of 1/60 s until that much time has passed.
        public static void Run(float seconds)
        {
            for (double end = Time.now + seconds - 1e-6; Time.now < end;)
            {
                Frame();
            }
        }

        static bool Runs(Behaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Activate(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake", new object[0]);
            }
            if (component is Behaviour behaviour && Runs(behaviour))
            {
                Send(component, "OnEnable", new object[0]);
            }
        }

        internal static void Deactivate(Component component)
        {
            if (component is Behaviour behaviour && behaviour.enabled && component.awoken)
            {
                Send(component, "OnDisable", new object[0]);
            }
            coroutines.RemoveAll(c => c.owner == component);
        }

        // Destroys the scene's objects at once; their invokes, coroutines and contacts end with them.
        internal static void Unload()
        {
            foreach (GameObject o in objects.ToArray().Where(o => o.activeInHierarchy))
            {
                foreach (Component component in o.components.ToArray())
                {
                    Deactivate(component);
                }
            }
            foreach (GameObject o in objects)
            {
                // Objects are only marked destroyed and no OnDestroy is sent; Unity sends
                // OnDestroy after OnDisable on unload.
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            contacts.Clear();
        }

        // Calls the named message on a MonoBehaviour, at any access level, when one fits the arguments.
        internal static bool Send(Component target, string method, object[] args)
        {
            if (!(target is MonoBehaviour) || target.destroyed)
            {
                return false;
            }
            foreach (MethodInfo info in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var parameters = info.GetParameters();
                if (info.Name == method && (parameters.Length == 0 || parameters.Length == 1 && args.Length == 1
                    && (args[0] == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(args[0]))))
                {
                    // A message method returning IEnumerator, such as Start written as a
                    // coroutine, only builds its enumerator here and its body never runs; Unity
                    // starts it as a coroutine.
                    info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : args, null);
                    return true;
                }
            }
            return false;
        }

        internal static bool Broadcast(GameObject target, string method, object[] args)
        {
            bool received = false;
            foreach (Component component in target.components.ToArray())
            {
                received |= Send(component, method, args);
            }
            return received;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frameCount;
            // Only WaitForSeconds delays by time; anything else yielded, including a nested
            // Coroutine, resumes on the next frame, where Unity waits for that coroutine to
            // finish.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static IEnumerable<Collider2D> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.enabled).ToArray();
        }

        // Boxes that begin to overlap send OnTriggerEnter2D to both objects.
        static void Contacts()
        {
            var colliders = Colliders().ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    // Any two enabled colliders on different objects that overlap count, with no
                    // trigger flag or Rigidbody2D needed and no exit or stay messages, unlike
                    // Unity, which needs at least one trigger and one Rigidbody2D.
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToArray())
            {
                if (Runs(a) && Runs(b))
                {
                    Broadcast(a.gameObject, "OnTriggerEnter2D", new object[] { b });
                    Broadcast(b.gameObject, "OnTriggerEnter2D", new object[] { a });
                }
            }
            contacts = now;
        }
    }

    public static class Time
    {
        internal static double now;

        public static float time
        {
            get { return (float)now; }
        }

        public static float deltaTime { get; internal set; }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
    }
}
