// Stand-in for iTween: only the members the scripts call, written for this project (runs on the DOTween stand-in's engine).
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public static class iTween
{
    public enum EaseType { easeOutExpo }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
        => Run(target.transform, "scale", time, EaseType.easeOutExpo, () =>
        {
            Transform tr = target.transform;
            Vector3 s = tr.localScale;
            return t => tr.localScale = s + (scale - s) * t;
        });

    // Axes missing from the hash keep their current value.
    public static void ScaleTo(GameObject target, Hashtable args)
        => Run(target.transform, "scale", args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f,
            args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo, () =>
        {
            Transform tr = target.transform;
            Vector3 s = tr.localScale, e = s;
            if (args.ContainsKey("x")) e.x = Convert.ToSingle(args["x"]);
            if (args.ContainsKey("y")) e.y = Convert.ToSingle(args["y"]);
            if (args.ContainsKey("z")) e.z = Convert.ToSingle(args["z"]);
            return t => tr.localScale = s + (e - s) * t;
        });

    public static void MoveTo(GameObject target, Vector3 position, float time)
        => Run(target.transform, "move", time, EaseType.easeOutExpo, () =>
        {
            Transform tr = target.transform;
            Vector3 s = tr.position;
            return t => tr.position = s + (position - s) * t;
        });

    // Each Euler axis turns the short way round to its target angle.
    public static void RotateTo(GameObject target, Vector3 rotation, float time)
        => Run(target.transform, "rotate", time, EaseType.easeOutExpo, () =>
        {
            Transform tr = target.transform;
            Vector3 s = tr.eulerAngles;
            Vector3 d = new Vector3(Turn(s.x, rotation.x), Turn(s.y, rotation.y), Turn(s.z, rotation.z));
            return t => tr.eulerAngles = s + d * t;
        });

    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    // A new iTween of the same kind on the same object stops the one already running.
    static void Run(Transform target, string kind, float time, EaseType ease, Func<Action<float>> startup)
    {
        TweenEngine.Kill(target, kind);
        var tw = new Tweener(target, time, startup) { id = kind };
        tw.ease = t => t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        TweenEngine.Add(tw);
    }
}
