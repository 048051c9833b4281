// Replacement for iTween, the outside tweening library: written from its callers, each tween is a component that moves its object over the stand-in's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInBounce,
        linear
    }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, delay, elapsed;
    bool begun, local;
    EaseType easeType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    // The scale swings out by the amounts and ends where it began.
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Launch(target, "punch", args);
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
        }
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = true;
        }
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        // Without "easetype" the tween is linear, unlike iTween, whose default is easeOutExpo; the
        // value must be the enum, where iTween also accepts its name as a string.
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
    }

    float Axis(string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!begun)
        {
            begun = true;
            from = kind != "move" ? transform.localScale : local ? transform.localPosition : transform.position;
            to = args.ContainsKey("position") ? (Vector3)args["position"] : kind == "punch"
                ? new Vector3(Axis("x", 0), Axis("y", 0), Axis("z", 0))
                : new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
        }
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        // Punch follows one sine arch out and back, where iTween's punch shakes back and forth
        // with decaying swings.
        Vector3 value = kind != "punch" ? from + (to - from) * Ease(t) : t < 1 ? from + to * (float)Math.Sin(t * Math.PI) : from;
        if (kind == "move" && local)
        {
            transform.localPosition = value;
        }
        else if (kind == "move")
        {
            transform.position = value;
        }
        else
        {
            transform.localScale = value;
        }
        if (t >= 1)
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    float Ease(float t)
    {
        return easeType == EaseType.linear ? t : 1 - BounceOut(1 - t);
    }

    static float BounceOut(float t)
    {
        if (t < 1 / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2 / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
