// Stand-in for the iTween tweening plug-in: a small working replacement, written from what src/
// calls. MoveTo moves an object toward a position, or its x toward a number, at a speed along an
// ease, ends where the ease puts it at its end (the target, give or take a rounding) and removes
// itself; a new MoveTo replaces the one running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutBack
    }

    public enum LoopType
    {
        none
    }

    string tweenName;
    Vector3 from, to;
    float duration, elapsed;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Keys read: name, position (a Vector3) or x (a number), speed (units a second), easetype.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var running = target.GetComponent<iTween>();
        if (running != null)
            Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.tweenName = args["name"] as string;
        tween.from = target.transform.position;
        tween.to = args.ContainsKey("position") ? (Vector3)args["position"]
            : new Vector3(Convert.ToSingle(args["x"]), tween.from.y, tween.from.z);
        var path = tween.to - tween.from;
        tween.duration = (float)Math.Sqrt(path.x * path.x + path.y * path.y + path.z * path.z) / Convert.ToSingle(args["speed"]);
        tween.ease = (EaseType)args["easetype"];
    }

    public static void StopByName(string name)
    {
        foreach (var gameObject in Engine.objects)
            StopByName(gameObject, name);
    }

    public static void StopByName(GameObject target, string name)
    {
        var tween = target.GetComponent<iTween>();
        if (tween != null && tween.tweenName == name)
            Destroy(tween);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = from + (to - from) * Eased(Math.Min(elapsed / duration, 1));
        if (elapsed >= duration)
            Destroy(this);
    }

    /// <summary>
    /// easeInOutBack backs off below the start, then overshoots the target before settling.
    /// </summary>
    float Eased(float t)
    {
        if (ease == EaseType.linear)
            return t;
        const float Back = 1.70158f * 1.525f;
        t *= 2;
        if (t < 1)
            return t * t * ((Back + 1) * t - Back) / 2;
        t -= 2;
        return (t * t * ((Back + 1) * t + Back) + 2) / 2;
    }
}
