// Replacement for the iTween asset (not iTween itself): a small working tweener. MoveTo, ScaleTo and
// RotateTo change the value over game time after "delay", end exactly on the target (linear easing),
// then send "oncomplete" by SendMessage to "oncompletetarget" (default: the tweened object).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    string kind;
    float begin, end;
    Vector3[] points;

    /// <summary>Keys are case-insensitive.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>"position", "x" (y and z kept) or "path" (passed through in order); "islocal".</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.begin = Time.time + Number("delay", 0f, args);
        tween.end = tween.begin + Number("time", 1f, args);
    }

    static float Number(string key, float fallback, Hashtable args)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        if (Time.time < begin)
            return;
        if (points == null)
            points = Route(Value());
        float t = end > begin ? Math.Clamp((Time.time - begin) / (end - begin), 0f, 1f) : 1f;
        Apply(Along(t));
        if (t < 1f)
            return;
        Destroy(this);
        if (args.Contains("oncomplete"))
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
    }

    bool Local => args.Contains("islocal") && (bool)args["islocal"];

    Vector3 Value()
    {
        if (kind == "scale")
            return transform.localScale;
        if (kind == "rotate")
            return transform.eulerAngles;
        return Local ? transform.localPosition : transform.position;
    }

    void Apply(Vector3 v)
    {
        if (kind == "scale")
            transform.localScale = v;
        else if (kind == "rotate")
            transform.eulerAngles = v;
        else if (Local)
            transform.localPosition = v;
        else
            transform.position = v;
    }

    Vector3[] Route(Vector3 from)
    {
        if (kind == "scale")
            return new[] { from, (Vector3)args["scale"] };
        if (kind == "rotate")
            return new[] { from, (Vector3)args["rotation"] };
        if (args.Contains("path"))
            return new[] { from }.Concat((Vector3[])args["path"]).ToArray();
        if (args.Contains("x"))
            return new[] { from, new Vector3(Number("x", 0f, args), from.y, from.z) };
        return new[] { from, (Vector3)args["position"] };
    }

    /// <summary>The point at fraction t of the route's length; the last point at t = 1.</summary>
    Vector3 Along(float t)
    {
        if (t >= 1f)
            return points[points.Length - 1];
        float length = 0f;
        for (int i = 1; i < points.Length; i++)
            length += Vector3.Distance(points[i - 1], points[i]);
        float left = t * length;
        for (int i = 1; i < points.Length; i++)
        {
            float step = Vector3.Distance(points[i - 1], points[i]);
            if (left <= step && step > 0f)
                return Vector3.Lerp(points[i - 1], points[i], left / step);
            left -= step;
        }
        return points[points.Length - 1];
    }
}
