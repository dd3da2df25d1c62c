// Stand-in for the iTween tweening library, which no registry serves: a plain replacement with the
// calls the game's scripts make (Hash, MoveTo, MoveBy, RotateBy), working as ../shared/DESIGN.md
// says. A tween is a component of the object it moves, so it runs in that object's frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine, spring }

    string method;
    Hashtable args;
    bool rotate;
    Vector3 from;
    Vector3 to;
    float duration;
    float elapsed;
    EaseType ease;

    /// <summary>Pairs its arguments into a table.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) =>
        Launch(target, "MoveTo", args, false, p => new Vector3(Arg(args, "x", p.x), Arg(args, "y", p.y), Arg(args, "z", p.z)));

    public static void MoveBy(GameObject target, Hashtable args) =>
        Launch(target, "MoveBy", args, false, p => p + new Vector3(Arg(args, "x", 0), Arg(args, "y", 0), Arg(args, "z", 0)));

    /// <summary>Turns the object by amount x 360 degrees about each axis.</summary>
    public static void RotateBy(GameObject target, Vector3 amount, float time) =>
        Launch(target, "RotateBy", Hash("amount", amount, "time", time), true, a => a + amount * 360);

    static float Arg(Hashtable args, string key, float otherwise) =>
        args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    /// <summary>One move and one rotate tween an object: a new one replaces the running one, unless all its arguments are the same.</summary>
    static void Launch(GameObject target, string method, Hashtable args, bool rotate, Func<Vector3, Vector3> end)
    {
        iTween running = target.components.OfType<iTween>().FirstOrDefault(t => t.rotate == rotate);
        if (running != null)
        {
            if (running.method == method && running.args.Count == args.Count
                && args.Keys.Cast<object>().All(k => running.args.ContainsKey(k) && Equals(running.args[k], args[k])))
                return;
            target.Detach(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.args = args;
        tween.rotate = rotate;
        tween.from = rotate ? target.transform.localEulerAngles : target.transform.position;
        tween.to = end(tween.from);
        tween.duration = args.ContainsKey("time") ? Arg(args, "time", 0) : Vector3.Distance(tween.from, tween.to) / Arg(args, "speed", 1);
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
    }

    static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutSine:
                return (float)(1 - Math.Cos(Math.PI * t)) / 2;
            case EaseType.spring:
                // Overshoots the target a little, then settles on it.
                return (float)(1 - Math.Exp(-6 * t) * Math.Cos(3 * Math.PI * t));
            default:
                return t;
        }
    }

    public void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        Vector3 now = t >= 1 ? to : from + (to - from) * Ease(ease, t);
        if (rotate) transform.localEulerAngles = now;
        else transform.position = now;
        if (t < 1) return;
        GameObject moved = gameObject;
        moved.Detach(this);
        if (args["oncomplete"] is string message)
            ((GameObject)args["oncompletetarget"] ?? moved).SendMessage(message);
    }
}
