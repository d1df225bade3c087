// Stand-in for the iTween tweening library: each call adds a tween component to its target that
// moves position, rotation or scale over frames and, when a non-looping tween ends, sends
// "oncomplete" to "oncompletetarget" (default: the tweened object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine, easeOutSine, easeInOutSine }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Position, Rotation, Scale, PunchScale, PunchPosition, ShakeRotation }
    enum Mode { To, From, Add, Punch }

    Hashtable args;
    Kind kind;
    Mode mode;
    bool local, unscaled, begun, stopped;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Position, Mode.To);
    public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Position, Mode.From);
    public static void MoveAdd(GameObject target, Hashtable args) => Launch(target, args, Kind.Position, Mode.Add);
    public static void MoveAdd(GameObject target, Vector3 amount, float time) => MoveAdd(target, Hash("amount", amount, "time", time));
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotation, Mode.To);
    public static void RotateFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotation, Mode.From);
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotation, Mode.Add);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, Mode.To);
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => ScaleTo(target, Hash("scale", scale, "time", time));
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, Kind.PunchScale, Mode.Punch);
    public static void PunchScale(GameObject target, Vector3 amount, float time) => PunchScale(target, Hash("amount", amount, "time", time));
    public static void PunchPosition(GameObject target, Hashtable args) => Launch(target, args, Kind.PunchPosition, Mode.Punch);
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) =>
        Launch(target, Hash("amount", amount, "time", time), Kind.ShakeRotation, Mode.Punch);

    // Ends every tween on the object, with no callback.
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, Mode mode)
    {
        // A new tween here runs alongside any tween of the same kind on the object, unlike iTween,
        // which stops the older conflicting one.
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.kind = kind;
        tween.mode = mode;
        tween.local = Get(args, "islocal", false);
        tween.unscaled = Get(args, "ignoretimescale", false);
        tween.delay = Get(args, "delay", 0f);
        // Only four ease types exist, and the default is linear, unlike iTween's many curves with
        // an easeOutExpo default.
        tween.ease = args["easetype"] is string e ? Enum.Parse<EaseType>(e, true) : Get(args, "easetype", EaseType.linear);
        tween.loop = args["looptype"] is string l ? Enum.Parse<LoopType>(l, true) : Get(args, "looptype", LoopType.none);
        if (tween.delay <= 0) tween.Begin();
    }

    static T Get<T>(Hashtable args, string key, T fallback)
    {
        object value = args[key];
        if (value == null) return fallback;
        return value is T t ? t : (T)Convert.ChangeType(value, typeof(T));
    }

    Vector3 Current
    {
        get
        {
            switch (kind)
            {
                case Kind.Position: case Kind.PunchPosition: return local ? transform.localPosition : transform.position;
                case Kind.Rotation: case Kind.ShakeRotation: return local ? transform.localEulerAngles : transform.eulerAngles;
                default: return transform.localScale;
            }
        }
        set
        {
            switch (kind)
            {
                case Kind.Position: case Kind.PunchPosition: if (local) transform.localPosition = value; else transform.position = value; break;
                case Kind.Rotation: case Kind.ShakeRotation: if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; break;
                default: transform.localScale = value; break;
            }
        }
    }

    // The vector named by the kind's key ("position", "rotation", "scale", "amount"), else the
    // x, y and z keys over the base.
    Vector3 Given(Vector3 basis)
    {
        string key = mode == Mode.Add || mode == Mode.Punch ? "amount" : kind == Kind.Position ? "position" : kind == Kind.Rotation ? "rotation" : "scale";
        if (args[key] is Vector3 v) return v;
        return new Vector3(Get(args, "x", basis.x), Get(args, "y", basis.y), Get(args, "z", basis.z));
    }

    void Begin()
    {
        begun = true;
        from = Current;
        switch (mode)
        {
            case Mode.To: to = Given(from); break;
            case Mode.Add: case Mode.Punch: to = from + Given(Vector3.zero); break;
            case Mode.From: to = from; from = Given(from); Current = from; break;
        }
        time = args.ContainsKey("time") || !args.ContainsKey("speed") ? Get(args, "time", 1f) : (to - from).magnitude / Get(args, "speed", 1f);
    }

    float Eased(float p)
    {
        switch (ease)
        {
            case EaseType.easeInSine: return 1 - MathF.Cos(p * MathF.PI / 2);
            case EaseType.easeOutSine: return MathF.Sin(p * MathF.PI / 2);
            case EaseType.easeInOutSine: return (1 - MathF.Cos(p * MathF.PI)) / 2;
            default: return p;
        }
    }

    void Update()
    {
        if (stopped) return;
        float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!begun)
        {
            if ((delay -= dt) > 0) return;
            Begin();
        }
        elapsed += dt;
        float p = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        if (mode == Mode.Punch)
        {
            // Swings out and back, ending where it started.
            float swing = (kind == Kind.ShakeRotation ? MathF.Sin(p * MathF.PI * 12) : MathF.Sin(p * MathF.PI * 4)) * (1 - p);
            // ShakeRotation swings on a fixed sine here, whereas iTween shakes by a random offset
            // each frame.
            Current = from + (to - from) * swing;
        }
        else Current = Vector3.LerpUnclamped(from, to, Eased(p));
        if (elapsed < time) return;
        if (loop == LoopType.none)
        {
            stopped = true;
            Destroy(this);
            if (args["oncomplete"] is string message)
                (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
            return;
        }
        elapsed = 0;
        if (loop == LoopType.pingPong) (from, to) = (to, from);
    }
}
