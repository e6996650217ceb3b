// Stand-in for the iTween plug-in: one iTween component on the tweened object for each tween, run on
// game time after its delay (again before each cycle of a loop), with linear and easeOutCirc easing,
// none, loop and pingPong looping, and the oncomplete message sent to its target (the tweened object
// by default) at the end of each cycle.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutCirc }
    public enum LoopType { none, loop, pingPong }

    enum Kind { move, scale, rotate, shake }

    Kind kind;
    Hashtable args;
    float elapsed, time, delay;
    bool begun, local;
    Vector3 from, to;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.move, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.scale, args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.rotate, args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.shake, args); }

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.components.ToArray())
        {
            iTween tween = c as iTween;
            if (tween == null) continue;
            tween.enabled = false;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number("time", args, 1);
        tween.delay = Number("delay", args, 0);
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    static float Number(string key, Hashtable args, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    T Arg<T>(string key, T fallback) { return args.ContainsKey(key) ? (T)args[key] : fallback; }

    Vector3 value
    {
        get
        {
            if (kind == Kind.scale) return transform.localScale;
            if (kind == Kind.rotate) return transform.eulerAngles;
            return local ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == Kind.scale) transform.localScale = value;
            else if (kind == Kind.rotate) transform.rotation = Quaternion.Euler(value);
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Begin()
    {
        begun = true;
        from = value;
        object target = kind == Kind.shake ? args["amount"] : args[kind == Kind.move ? "position" : kind == Kind.scale ? "scale" : "rotation"];
        Transform point = target as Transform;
        to = point != null ? (local ? point.localPosition : point.position) : (Vector3)target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) Begin();
        float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
        if (kind == Kind.shake)
        {
            value = t < 1 ? from + Vector3.Scale(to, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1 - t) : from;
        }
        else
        {
            // Without an easetype this stub eases linearly, unlike iTween, whose default is
            // easeOutExpo. An easetype or looptype given as a string fails this cast, where iTween
            // also accepts the name as text.
            float eased = Arg("easetype", EaseType.linear) == EaseType.easeOutCirc ? Mathf.Sqrt(1 - (t - 1) * (t - 1)) : t;
            value = Vector3.Lerp(from, to, eased);
        }
        if (t < 1) return;
        SendComplete();
        LoopType loop = Arg("looptype", LoopType.none);
        if (loop == LoopType.none)
        {
            enabled = false;
            Destroy(this);
            return;
        }
        elapsed = 0;
        if (loop == LoopType.pingPong && kind != Kind.shake)
        {
            Vector3 back = from;
            from = to;
            to = back;
        }
        else value = from;
    }

    void SendComplete()
    {
        if (!args.ContainsKey("oncomplete")) return;
        GameObject target = Arg("oncompletetarget", gameObject);
        target.SendMessage((string)args["oncomplete"]);
    }
}
