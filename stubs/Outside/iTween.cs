// Small working replacement for iTween (a tweening library): RotateTo and ScaleTo with iTween.Hash
// arguments ("x", "y", "z", "time"). A tween component added to the object turns or scales it there
// over "time" seconds on the frame loop, linearly, and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale;
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Begin(target, false, target.transform.eulerAngles, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Begin(target, true, target.transform.localScale, args);
    }

    static void Begin(GameObject target, bool scale, Vector3 now, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>()) if (old.scale == scale) Destroy(old);
        iTween t = target.AddComponent<iTween>();
        t.scale = scale;
        t.from = now;
        t.to = new Vector3(Arg(args, "x", now.x), Arg(args, "y", now.y), Arg(args, "z", now.z));
        t.time = Arg(args, "time", 1);
        if (!scale)
            for (int i = 0; i < 3; i++) t.to[i] = t.from[i] + Mathf.DeltaAngle(t.from[i], t.to[i]);
    }

    static float Arg(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Vector3 v = Vector3.Lerp(from, to, time > 0 ? elapsed / time : 1);
        if (scale) transform.localScale = v; else transform.eulerAngles = v;
        if (elapsed >= time) Destroy(this);
    }
}
