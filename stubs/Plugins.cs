// Stand-ins for the Unity plugins that the scripts use: iTween (tweens run over the frames and end
// on their target), the vehicle kit's RCC_MobileButtons and RCC_Camera, the waypoint mover hoMove
// and the Standard Assets' cross-platform input namespace.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    enum Kind { Move, Rotate, PunchScale }

    Hashtable args;
    Kind kind;
    float waited, elapsed;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate);
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, Kind.PunchScale);

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.kind = kind;
    }

    float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    bool local => args["islocal"] is true;

    Vector3 Value
    {
        get => kind == Kind.PunchScale ? transform.localScale
            : kind == Kind.Move ? (local ? transform.localPosition : transform.position)
            : local ? transform.localEulerAngles : transform.rotation.eulerAngles;
        set
        {
            if (kind == Kind.PunchScale) transform.localScale = value;
            else if (kind == Kind.Move && local) transform.localPosition = value;
            else if (kind == Kind.Move) transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.rotation = Quaternion.Euler(value);
        }
    }

    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    void Update()
    {
        if ((waited += Time.deltaTime) < Number("delay", 0)) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = kind == Kind.PunchScale ? new Vector3(Number("x", 0), Number("y", 0), Number("z", 0))
                : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
        }
        float t = Math.Min(1, (elapsed += Time.deltaTime) / Number("time", 1));
        if (kind == Kind.PunchScale) Value = from + to * (MathF.Sin(t * MathF.PI * 4) * (1 - t));
        else if (kind == Kind.Move) Value = from + (to - from) * t;
        else Value = from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z)) * t;
        if (t < 1) return;
        if (kind != Kind.PunchScale) Value = to;
        Destroy(this);
    }
}

/// <summary>The vehicle kit's touch controls, with its two control modes.</summary>
public class RCC_MobileButtons : MonoBehaviour
{
    public static RCC_MobileButtons Obj;
    public int controlMode;

    void Awake() => Obj = this;

    public void ChangeControl()
    {
        controlMode = 1 - controlMode;
        Debug.Log("RCC control mode " + controlMode);
    }
}

/// <summary>The vehicle kit's camera, stepping through its modes.</summary>
public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera instance;
    public int cameraMode;
    const int modes = 3;

    void Awake() => instance = this;

    public void ChangeCamera()
    {
        cameraMode = (cameraMode + 1) % modes;
        Debug.Log("RCC camera mode " + cameraMode);
    }
}

/// <summary>The waypoint mover that drives a truck along its path; the game's scripts only hold it.</summary>
public class hoMove : MonoBehaviour { }

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>The Standard Assets' cross-platform input; the scripts only import its namespace.</summary>
    public static class CrossPlatformInputManager { }
}
