// Stand-in for the iTween tweening library (and its iTweenPath component), written from the
// game's calls: iTween.Hash, MoveTo (to "position"/"x","y","z" or along a "path" of points),
// RotateTo ("rotation"), RotateBy ("amount"/"x","y","z" in whole turns), ValueTo ("from"/"to",
// reporting each value to "onupdate"). Each call adds an iTween component (a MonoBehaviour, driven
// by the engine's frame loop) that waits "delay" seconds, then runs over "time" seconds (default 1)
// with "easetype" (default easeOutExpo) and "looptype" (none, loop, pingPong), sends "onstart",
// "onupdate" and "oncomplete" (to the "...target" object, default the tweened one) with SendMessage,
// and removes itself when done. Keys are case-insensitive; numbers may be int, float or double.
// Moves and rotations are in world space unless "islocal" is true. A path is followed as a
// Catmull-Rom curve from the object's current position (as iTween does with "movetopath").
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Names missing from this list, such as iTween's spring, punch and elastic eases, do not parse
    /// in ParseEnum and fall back to easeOutExpo.
    /// </summary>
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack
    }
    public enum LoopType { none, loop, pingPong }

    /// <summary>"MoveTo", "RotateTo", "RotateBy" or "ValueTo".</summary>
    public string type;
    public float time = 1, delay;
    public EaseType easeType = EaseType.easeOutExpo;
    public LoopType loopType = LoopType.none;
    public bool isRunning;

    Hashtable args;
    bool isLocal, begun;
    float waited, runTime;
    Vector3 from, to;
    Vector3[] path;
    object valueFrom, valueTo;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        // An odd argument count logs an error and gives an empty table here, whereas iTween's Hash
        // returns null.
        if (args.Length % 2 != 0) { Debug.LogError("iTween.Hash: odd number of arguments"); return h; }
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "MoveTo"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "RotateTo"); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "RotateBy"); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "ValueTo"); }

    static void Launch(GameObject target, Hashtable raw, string type)
    {
        if (target == null) return;
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in raw) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        iTween t = target.AddComponent<iTween>();
        t.type = type; t.args = a;
        if (a.Contains("time")) t.time = Convert.ToSingle(a["time"]);
        if (a.Contains("delay")) t.delay = Convert.ToSingle(a["delay"]);
        if (a.Contains("easetype")) t.easeType = ParseEnum<EaseType>(a["easetype"], EaseType.easeOutExpo);
        if (a.Contains("looptype")) t.loopType = ParseEnum<LoopType>(a["looptype"], LoopType.none);
        t.isLocal = a.Contains("islocal") && Convert.ToBoolean(a["islocal"]);
        t.isRunning = true;
        // With no delay, the tween begins, applies its start value and sends onstart inside the
        // MoveTo, RotateTo, RotateBy or ValueTo call itself. iTween instead begins it when the
        // component's Start runs.
        if (t.delay <= 0) t.Step(0);
    }

    static T ParseEnum<T>(object v, T fallback) where T : struct
    {
        if (v is T) return (T)v;
        T r;
        return v != null && Enum.TryParse(v.ToString(), true, out r) ? r : fallback;
    }

    void Update() { Step(Time.deltaTime); }

    void Step(float dt)
    {
        if (!isRunning) return;
        if (!begun)
        {
            waited += dt;
            if (waited < delay) return;
            dt = waited - delay;
            Begin();
        }
        runTime += dt;
        bool done = time <= 0 || (loopType == LoopType.none && runTime >= time);
        float p = done ? 1 : runTime / time;
        if (!done)
        {
            int cycle = (int)Math.Floor(p);
            p -= cycle;
            if (loopType == LoopType.pingPong && cycle % 2 == 1) p = 1 - p;
        }
        Apply(done ? 1 : Ease(easeType, p));
        if (done) { isRunning = false; Callback("oncomplete", null); Destroy(this); }
    }

    void Begin()
    {
        begun = true;
        if (type != "ValueTo")
            foreach (iTween other in GetComponents<iTween>())
                if (other != this && other.begun && other.isRunning && SameProperty(other.type, type)) { other.isRunning = false; Destroy(other); }
        Transform tr = transform;
        if (type == "MoveTo")
        {
            from = isLocal ? tr.localPosition : tr.position;
            if (args.Contains("path") && args["path"] != null) path = MakePath(from, args["path"]);
            to = args.Contains("position") ? ToVector(args["position"], isLocal) : Axes(from);
        }
        else if (type == "RotateTo")
        {
            from = isLocal ? tr.localEulerAngles : tr.rotation.eulerAngles;
            Vector3 target = args.Contains("rotation") ? ToAngles(args["rotation"], isLocal) : Axes(from);
            to = new Vector3(from.x + DeltaAngle(from.x, target.x), from.y + DeltaAngle(from.y, target.y), from.z + DeltaAngle(from.z, target.z));
        }
        else if (type == "RotateBy")
        {
            from = isLocal ? tr.localEulerAngles : tr.rotation.eulerAngles;
            Vector3 by = args.Contains("amount") ? (Vector3)args["amount"] : Axes(new Vector3(0, 0, 0));
            to = new Vector3(from.x + by.x * 360, from.y + by.y * 360, from.z + by.z * 360);
        }
        else { valueFrom = args["from"]; valueTo = args["to"]; }
        Callback("onstart", null);
    }

    void Apply(float e)
    {
        Transform tr = transform;
        if (type == "ValueTo") { Callback("onupdate", Value(e)); return; }
        Vector3 v = path != null ? PointOnPath(path, e) : Lerp(from, to, e);
        if (type == "MoveTo") { if (isLocal) tr.localPosition = v; else tr.position = v; }
        else if (isLocal) tr.localRotation = Quaternion.Euler(v.x, v.y, v.z);
        else tr.rotation = Quaternion.Euler(v.x, v.y, v.z);
        if (args.Contains("onupdate")) Callback("onupdate", null);
    }

    object Value(float e)
    {
        if (valueFrom is Vector3 && valueTo is Vector3) return Lerp((Vector3)valueFrom, (Vector3)valueTo, e);
        float a = Convert.ToSingle(valueFrom), b = Convert.ToSingle(valueTo);
        return a + (b - a) * e;
    }

    /// <summary>Sends args[name] as a message to args[name + "target"] (default: this object),
    /// with `value` (ValueTo's onupdate) or args[name + "params"].</summary>
    void Callback(string name, object value)
    {
        if (!args.Contains(name) || args[name] == null) return;
        GameObject target = args[name + "target"] as GameObject ?? gameObject;
        object param = value ?? args[name + "params"];
        if (param != null) target.SendMessage(args[name].ToString(), param, SendMessageOptions.DontRequireReceiver);
        else target.SendMessage(args[name].ToString(), SendMessageOptions.DontRequireReceiver);
    }

    Vector3 Axes(Vector3 start)
    {
        Vector3 v = start;
        if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    static Vector3 ToVector(object o, bool local)
    {
        Transform t = o as Transform;
        return t != null ? (local ? t.localPosition : t.position) : (Vector3)o;
    }

    static Vector3 ToAngles(object o, bool local)
    {
        Transform t = o as Transform;
        return t != null ? (local ? t.localEulerAngles : t.rotation.eulerAngles) : (Vector3)o;
    }

    static bool SameProperty(string a, string b) { return a == b || (a.StartsWith("Rotate") && b.StartsWith("Rotate")); }

    // Path: the current position, then the given points, with a control point added at each end.
    static Vector3[] MakePath(Vector3 start, object p)
    {
        List<Vector3> pts = new List<Vector3> { start };
        if (p is Vector3[]) pts.AddRange((Vector3[])p);
        else if (p is Transform[]) foreach (Transform t in (Transform[])p) pts.Add(t.position);
        if (pts.Count < 2) return null;
        Vector3 first = pts[0], second = pts[1], last = pts[pts.Count - 1], beforeLast = pts[pts.Count - 2];
        pts.Insert(0, Lerp(first, second, -1));
        pts.Add(Lerp(last, beforeLast, -1));
        return pts.ToArray();
    }

    static Vector3 PointOnPath(Vector3[] pts, float t)
    {
        int sections = pts.Length - 3;
        int i = Math.Min(Math.Max((int)Math.Floor(t * sections), 0), sections - 1);
        float u = t * sections - i;
        Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
        return new Vector3(Spline(a.x, b.x, c.x, d.x, u), Spline(a.y, b.y, c.y, d.y, u), Spline(a.z, b.z, c.z, d.z, u));
    }

    static float Spline(float a, float b, float c, float d, float u)
    {
        return 0.5f * ((-a + 3 * b - 3 * c + d) * u * u * u + (2 * a - 5 * b + 4 * c - d) * u * u + (-a + c) * u + 2 * b);
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
    static float DeltaAngle(float from, float to) { float d = (to - from) % 360f; if (d > 180f) d -= 360f; if (d < -180f) d += 360f; return d; }

    static float Ease(EaseType e, float t)
    {
        const float s = 1.70158f;
        switch (e)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2 - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            case EaseType.easeInCubic: return (float)Math.Pow(t, 3);
            case EaseType.easeOutCubic: return 1 - (float)Math.Pow(1 - t, 3);
            case EaseType.easeInOutCubic: return t < 0.5f ? 4 * (float)Math.Pow(t, 3) : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
            case EaseType.easeInQuart: return (float)Math.Pow(t, 4);
            case EaseType.easeOutQuart: return 1 - (float)Math.Pow(1 - t, 4);
            case EaseType.easeInOutQuart: return t < 0.5f ? 8 * (float)Math.Pow(t, 4) : 1 - (float)Math.Pow(2 - 2 * t, 4) / 2;
            case EaseType.easeInQuint: return (float)Math.Pow(t, 5);
            case EaseType.easeOutQuint: return 1 - (float)Math.Pow(1 - t, 5);
            case EaseType.easeInOutQuint: return t < 0.5f ? 16 * (float)Math.Pow(t, 5) : 1 - (float)Math.Pow(2 - 2 * t, 5) / 2;
            case EaseType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
            case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            case EaseType.easeInOutSine: return 0.5f * (1 - (float)Math.Cos(t * Math.PI));
            case EaseType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
            case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
            case EaseType.easeInOutExpo:
                if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
            case EaseType.easeInCirc: return 1 - (float)Math.Sqrt(1 - t * t);
            case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t)) + 1) / 2;
            case EaseType.easeInBounce: return 1 - Bounce(1 - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
            case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBack: { float u = t - 1; return u * u * ((s + 1) * u + s) + 1; }
            case EaseType.easeInOutBack:
                {
                    const float s2 = s * 1.525f;
                    return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((s2 + 1) * 2 * t - s2)) / 2
                                    : (float)(Math.Pow(2 * t - 2, 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2) / 2;
                }
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        if (t < 1 / 2.75f) return 7.5625f * t * t;
        if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
    }
}

/// <summary>Stand-in for iTween's path component: a named list of points that a scene sets up
/// (pathName, nodes) and iTween.MoveTo follows via iTweenPath.GetPath(name).</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    static readonly List<iTweenPath> all = new List<iTweenPath>();

    void Awake() { if (!all.Contains(this)) all.Add(this); }
    void OnEnable() { if (!all.Contains(this)) all.Add(this); }
    void OnDestroy() { all.Remove(this); }

    /// <summary>The points of the path of that name (case-insensitive), or null if there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in all)
            if (p != null && string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
