// Stand-in for the sTween tweening library, written from the game's calls to it (the library
// itself is not part of the scripts). Each call adds an sTween component (a MonoBehaviour, so the
// engine's frame loop drives it through Update) to the target GameObject. After `delay` seconds
// it starts from the object's value at that moment and goes to the target value over `time`
// seconds with the given easing (default easeInOutQuad), then removes itself and sends the
// callback if one was given. Positions, rotations and scales are local (relative to the parent);
// moveBy adds an offset, rotateBy turns by whole turns (0.5 = 180 degrees). fadeTo changes the
// alpha of the renderer's material colour (or of a GUITexture's colour), audioTo the AudioSource
// volume. A tween that starts stops the running ones of the same property on that object.
// time 0 and delay 0 sets the value at once. Simulate(obj, t) advances the object's tweens by t seconds at once; stop(obj) drops
// them; IsMoving(obj) is true while one is waiting or running (a looping one runs forever).
using UnityEngine;

public class sTween : MonoBehaviour
{
    public enum EasingType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInSine, easeOutSine, easeInOutSine }
    public enum LoopType { none, loop, pingPong }

    const EasingType DefaultEasing = EasingType.easeInOutQuad;
    enum Kind { Move, MoveBy, Rotate, RotateBy, Scale, Fade, Audio }

    /// <summary>Seconds since the tween begun (after its delay); 0 while it waits.</summary>
    public float curTime;
    /// <summary>True from the call until the tween ends or is stopped.</summary>
    public bool inProgress;
    public float time, delay;
    public EasingType easing;
    public LoopType loopType;

    Kind kind;
    Vector3 value, from, to;
    bool begun;
    float waited;
    GameObject callbackTarget;
    string callback;
    object callbackParam;

    // ---- moving ----
    public static void moveTo(GameObject obj, float time, float delay, Vector3 position) { Add(obj, Kind.Move, time, delay, position, DefaultEasing); }
    public static void moveTo(GameObject obj, float time, float delay, float x, float y, float z) { Add(obj, Kind.Move, time, delay, new Vector3(x, y, z), DefaultEasing); }
    public static void moveTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing) { Add(obj, Kind.Move, time, delay, new Vector3(x, y, z), easing); }
    public static void moveTo(GameObject obj, float time, float delay, Vector3 position, EasingType easing) { Add(obj, Kind.Move, time, delay, position, easing); }
    public static void moveBy(GameObject obj, float time, float delay, float x, float y, float z) { Add(obj, Kind.MoveBy, time, delay, new Vector3(x, y, z), DefaultEasing); }
    public static void moveBy(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing) { Add(obj, Kind.MoveBy, time, delay, new Vector3(x, y, z), easing); }

    // ---- rotating (Euler angles in degrees; rotateBy in whole turns) ----
    public static void rotateTo(GameObject obj, float time, float delay, Vector3 angles) { Add(obj, Kind.Rotate, time, delay, angles, DefaultEasing); }
    public static void rotateTo(GameObject obj, float time, float delay, float x, float y, float z) { Add(obj, Kind.Rotate, time, delay, new Vector3(x, y, z), DefaultEasing); }
    public static void rotateTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing) { Add(obj, Kind.Rotate, time, delay, new Vector3(x, y, z), easing); }
    public static void rotateBy(GameObject obj, float time, float delay, float x, float y, float z) { Add(obj, Kind.RotateBy, time, delay, new Vector3(x, y, z), DefaultEasing); }
    public static void rotateBy(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing) { Add(obj, Kind.RotateBy, time, delay, new Vector3(x, y, z), easing); }

    // ---- scaling ----
    public static void scaleTo(GameObject obj, float time, float delay, Vector3 scale) { Add(obj, Kind.Scale, time, delay, scale, DefaultEasing); }
    public static void scaleTo(GameObject obj, float time, float delay, float x, float y, float z) { Add(obj, Kind.Scale, time, delay, new Vector3(x, y, z), DefaultEasing); }
    public static void scaleTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing) { Add(obj, Kind.Scale, time, delay, new Vector3(x, y, z), easing); }

    // ---- fading (alpha of renderer.material.color) ----
    public static void fadeTo(GameObject obj, float time, float delay, float alpha) { Add(obj, Kind.Fade, time, delay, new Vector3(alpha, 0, 0), DefaultEasing); }
    public static void fadeTo(GameObject obj, float time, float delay, float alpha, EasingType easing) { Add(obj, Kind.Fade, time, delay, new Vector3(alpha, 0, 0), easing); }
    public static void fadeTo(GameObject obj, float time, float delay, float alpha, EasingType easing, LoopType loop) { Add(obj, Kind.Fade, time, delay, new Vector3(alpha, 0, 0), easing, loop); }
    /// <summary>Fade, then send `callback` (with `callbackParam` if not null) to `callbackTarget`,
    /// or, when that is null, to the faded object and its parents.</summary>
    public static void fadeTo(GameObject obj, float time, float delay, float alpha, GameObject callbackTarget, string callback, object callbackParam)
    { Add(obj, Kind.Fade, time, delay, new Vector3(alpha, 0, 0), DefaultEasing, LoopType.none, callbackTarget, callback, callbackParam); }

    // ---- audio (AudioSource.volume) ----
    public static void audioTo(GameObject obj, float time, float delay, float volume, string callback)
    { Add(obj, Kind.Audio, time, delay, new Vector3(volume, 0, 0), DefaultEasing, LoopType.none, null, callback, null); }

    // ---- control ----
    public static bool IsMoving(GameObject obj)
    {
        if (obj == null) return false;
        foreach (sTween t in obj.GetComponents<sTween>()) if (t.inProgress) return true;
        return false;
    }

    public static void stop(GameObject obj)
    {
        if (obj == null) return;
        foreach (sTween t in obj.GetComponents<sTween>()) t.Drop();
    }

    /// <summary>Advances every tween on obj by `seconds` now (in the order they were made).</summary>
    public static void Simulate(GameObject obj, float seconds)
    {
        if (obj == null) return;
        foreach (sTween t in obj.GetComponents<sTween>()) t.Step(seconds);
    }

    static void Add(GameObject obj, Kind kind, float time, float delay, Vector3 value, EasingType easing,
                    LoopType loop = LoopType.none, GameObject cbTarget = null, string cb = null, object cbParam = null)
    {
        if (obj == null) return;
        sTween t = obj.AddComponent<sTween>();
        t.kind = kind; t.value = value; t.time = time; t.delay = delay; t.easing = easing; t.loopType = loop;
        t.callbackTarget = cbTarget; t.callback = cb; t.callbackParam = cbParam;
        t.inProgress = true;
        if (delay <= 0) t.Step(0);   // starts now (and, with time 0, ends now)
    }

    void Update() { Step(Time.deltaTime); }

    void Step(float dt)
    {
        if (!inProgress) return;
        if (!begun)
        {
            waited += dt;
            if (waited < delay) return;
            dt = waited - delay;
            Begin();
        }
        curTime += dt;
        if (time <= 0 || (loopType == LoopType.none && curTime >= time)) { Apply(1); Finish(); return; }
        float p = curTime / time;
        int cycle = (int)System.Math.Floor(p);
        p -= cycle;
        if (loopType == LoopType.pingPong && cycle % 2 == 1) p = 1 - p;
        Apply(Ease(easing, p));
    }

    void Begin()
    {
        begun = true;
        foreach (sTween other in GetComponents<sTween>())
            if (other != this && other.begun && other.inProgress && Property(other.kind) == Property(kind)) other.Drop();
        Transform tr = transform;
        switch (kind)
        {
            case Kind.Move: from = tr.localPosition; to = value; break;
            case Kind.MoveBy: from = tr.localPosition; to = Add(from, value, 1); break;
            case Kind.Rotate:
                from = tr.localEulerAngles;
                to = new Vector3(from.x + DeltaAngle(from.x, value.x), from.y + DeltaAngle(from.y, value.y), from.z + DeltaAngle(from.z, value.z));
                break;
            case Kind.RotateBy: from = tr.localEulerAngles; to = Add(from, value, 360); break;
            case Kind.Scale: from = tr.localScale; to = value; break;
            case Kind.Fade: from = new Vector3(GetAlpha(), 0, 0); to = value; break;
            case Kind.Audio:
                AudioSource src = GetComponent<AudioSource>();
                from = new Vector3(src != null ? src.volume : 1, 0, 0); to = value;
                break;
        }
    }

    void Apply(float e)
    {
        Vector3 v = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        Transform tr = transform;
        switch (kind)
        {
            case Kind.Move: case Kind.MoveBy: tr.localPosition = v; break;
            case Kind.Rotate: case Kind.RotateBy: tr.localRotation = Quaternion.Euler(v.x, v.y, v.z); break;
            case Kind.Scale: tr.localScale = v; break;
            case Kind.Fade: SetAlpha(v.x); break;
            case Kind.Audio:
                AudioSource src = GetComponent<AudioSource>();
                if (src != null) src.volume = v.x;
                break;
        }
    }

    void Finish()
    {
        inProgress = false;
        if (!string.IsNullOrEmpty(callback))
        {
            if (callbackTarget != null) callbackTarget.SendMessage(callback, callbackParam, SendMessageOptions.DontRequireReceiver);
            else gameObject.SendMessageUpwards(callback, callbackParam, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }

    void Drop()
    {
        if (!inProgress) return;
        inProgress = false;
        Destroy(this);
    }

    float GetAlpha()
    {
        GUITexture g = GetComponent<GUITexture>();
        if (g != null) return g.color.a;
        Renderer r = gameObject.renderer;
        return r != null && r.material != null ? r.material.color.a : 1;
    }

    void SetAlpha(float a)
    {
        GUITexture g = GetComponent<GUITexture>();
        if (g != null) { Color gc = g.color; g.color = new Color(gc.r, gc.g, gc.b, a); return; }
        Renderer r = gameObject.renderer;
        if (r == null || r.material == null) return;
        Color c = r.material.color;
        r.material.color = new Color(c.r, c.g, c.b, a);
    }

    static int Property(Kind k) { return k == Kind.MoveBy ? (int)Kind.Move : k == Kind.RotateBy ? (int)Kind.Rotate : (int)k; }
    static Vector3 Add(Vector3 a, Vector3 b, float k) { return new Vector3(a.x + b.x * k, a.y + b.y * k, a.z + b.z * k); }
    static float DeltaAngle(float from, float to) { float d = (to - from) % 360f; if (d > 180f) d -= 360f; if (d < -180f) d += 360f; return d; }

    static float Ease(EasingType e, float t)
    {
        switch (e)
        {
            case EasingType.easeInQuad: return t * t;
            case EasingType.easeOutQuad: return t * (2 - t);
            case EasingType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            case EasingType.easeInCubic: return t * t * t;
            case EasingType.easeOutCubic: { float u = t - 1; return u * u * u + 1; }
            case EasingType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
            case EasingType.easeInSine: return 1 - (float)System.Math.Cos(t * System.Math.PI / 2);
            case EasingType.easeOutSine: return (float)System.Math.Sin(t * System.Math.PI / 2);
            case EasingType.easeInOutSine: return 0.5f * (1 - (float)System.Math.Cos(t * System.Math.PI));
            default: return t;
        }
    }
}
