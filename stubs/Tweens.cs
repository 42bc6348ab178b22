// Stand-ins for the iTween and LeanTween plug-ins: tweens of a transform, run by Host over its frames
// on scaled time. iTween's tweens are linear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear
    }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void RotateTo(GameObject target, Hashtable args) => Start(target, args, "rotation");
    public static void MoveTo(GameObject target, Hashtable args) => Start(target, args, "position");

    /// <summary>
    /// Reads the target from the kind's key (rotation or position), then x, y and z.
    /// </summary>
    static void Start(GameObject target, Hashtable args, string kind)
    {
        Transform t = target.transform;
        bool local = args["islocal"] is true, rotate = kind == "rotation";
        Vector3 from = rotate ? (local ? t.localEulerAngles : t.eulerAngles) : (local ? t.localPosition : t.position);
        Vector3 to = args[kind] is Vector3 v ? v : from;
        if (args["x"] is float x) to.x = x;
        if (args["y"] is float y) to.y = y;
        if (args["z"] is float z) to.z = z;
        new Tween(target, kind, args["time"] is float time ? time : 1, args["oncomplete"] as string, k =>
        {
            Vector3 p = rotate ? new Vector3(Mathf.LerpAngle(from.x, to.x, k), Mathf.LerpAngle(from.y, to.y, k), Mathf.LerpAngle(from.z, to.z, k)) : Vector3.Lerp(from, to, k);
            if (rotate && local) t.localEulerAngles = p;
            else if (rotate) t.eulerAngles = p;
            else if (local) t.localPosition = p;
            else t.position = p;
        });
    }
}

public enum LeanTweenType
{
    linear,
    easeOutQuad
}

public class LTDescr
{
    internal Tween tween;

    public LTDescr setEase(LeanTweenType easeType)
    {
        if (easeType == LeanTweenType.easeOutQuad) tween.ease = k => k * (2 - k);
        return this;
    }
}

public class LeanTween
{
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = t.localPosition.x;
        return new LTDescr { tween = new Tween(gameObject, "moveLocalX", time, null, k => t.localPosition.x = from + (to - from) * k) };
    }
}

/// <summary>
/// One running tween. A new tween of the same kind on the same object replaces it.
/// </summary>
class Tween
{
    internal static readonly List<Tween> all = new List<Tween>();
    internal Func<float, float> ease = k => k;
    readonly GameObject target;
    readonly string kind, oncomplete;
    readonly float time;
    readonly Action<float> apply;
    float elapsed;

    public Tween(GameObject target, string kind, float time, string oncomplete, Action<float> apply)
    {
        (this.target, this.kind, this.time, this.oncomplete, this.apply) = (target, kind, time, oncomplete, apply);
        all.RemoveAll(t => t.target == target && t.kind == kind);
        all.Add(this);
    }

    internal static void Advance()
    {
        foreach (Tween t in all.ToList().Where(all.Contains))
        {
            t.elapsed += Time.deltaTime;
            float k = Math.Min(1, t.elapsed / t.time);
            t.apply(t.ease(k));
            if (k < 1) continue;
            all.Remove(t);
            if (t.oncomplete != null) t.target.SendMessage(t.oncomplete);
        }
    }
}
