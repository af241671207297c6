// Replacement of the iTween tween library, written from this game's calls (not iTween's code): each
// call puts an iTween component on the object that moves or turns it over frame time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack }
    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    bool rotation, by, local, begun, backwards, stopped;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;
    Vector3 from, to;

    /// <summary>Pairs of key and value; keys are read in any case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false, false);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, true, false);

    /// <summary>Turns by x, y and z fractions of a full turn.</summary>
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, true, true);

    /// <summary>Removes the tweens of the target, and of its children too when asked.</summary>
    public static void Stop(GameObject target, bool includechildren)
    {
        foreach (var tween in target.GetComponents<iTween>()) tween.Remove();
        if (includechildren)
            for (int i = 0; i < target.transform.childCount; i++) Stop(target.transform.GetChild(i).gameObject, true);
    }

    /// <summary>A new move replaces the object's running move, a new rotation its running rotation.</summary>
    static void Launch(GameObject target, Hashtable args, bool rotation, bool by)
    {
        foreach (var running in target.GetComponents<iTween>()) if (running.rotation == rotation) running.Remove();
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.rotation = rotation;
        tween.by = by;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        tween.local = args["islocal"] is true;
        tween.ease = args["easetype"] == null ? EaseType.linear : Enum.Parse<EaseType>(args["easetype"].ToString());
        tween.loop = args["looptype"] == null ? LoopType.none : Enum.Parse<LoopType>(args["looptype"].ToString());
    }

    static float Number(Hashtable args, string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

    void Remove()
    {
        stopped = true;
        Destroy(this);
    }

    void Update()
    {
        if (stopped || (delay -= Time.deltaTime) > 0) return;
        if (!begun)
        {
            begun = true;
            from = rotation ? (local ? transform.localEulerAngles : transform.eulerAngles) : (local ? transform.localPosition : transform.position);
            to = by
                ? from + new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * 360
                : new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        }
        elapsed += Time.deltaTime;
        float done = Mathf.Clamp(elapsed / time, 0, 1);
        Vector3 value = from + (to - from) * Ease(backwards ? 1 - done : done);
        if (rotation && local) transform.localEulerAngles = value;
        else if (rotation) transform.eulerAngles = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
        if (done < 1) return;
        if (loop == LoopType.none) Remove();
        elapsed = 0;
        if (loop == LoopType.pingPong) backwards = !backwards;
    }

    float Ease(float t)
    {
        if (ease == EaseType.linear) return t;
        // Back easing in and out: overshoots a little at both ends.
        const float s = 1.70158f * 1.525f;
        t *= 2;
        if (t < 1) return 0.5f * t * t * ((s + 1) * t - s);
        t -= 2;
        return 0.5f * (t * t * ((s + 1) * t + s) + 2);
    }
}
