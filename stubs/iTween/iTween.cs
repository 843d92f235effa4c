// Stand-in for iTween: MoveTo/ScaleTo move or scale an object over frames (position,
// x/y/z, scale, time, delay, islocal, ignoretimescale) and send oncomplete by name to
// oncompletetarget (or the moved object).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }

    Hashtable args;
    bool scale, local;

    public static Hashtable Hash(params object[] list)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < list.Length; i += 2) h[list[i].ToString().ToLower()] = list[i + 1];
        return h;
    }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        iTween t = target.AddComponent<iTween>();
        t.args = args; t.scale = scale;
        t.local = args.Contains("islocal") && (bool)args["islocal"];
        t.StartCoroutine(t.Run());
    }

    static float Num(object o) { return System.Convert.ToSingle(o); }

    IEnumerator Run()
    {
        float delay = args.Contains("delay") ? Num(args["delay"]) : 0f;
        float time = args.Contains("time") ? Num(args["time"]) : 1f;
        bool real = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
        for (float waited = 0f; waited < delay; waited += real ? Time.unscaledDeltaTime : Time.deltaTime) yield return null;
        Vector3 from = scale ? transform.localScale : local ? transform.localPosition : transform.position;
        Vector3 to = from;
        string key = scale ? "scale" : "position";
        // Keys not read here, such as speed, looptype, onstart and onupdate, are ignored, though
        // real iTween honours them.
        if (args.Contains(key)) to = args[key] is Transform ? ((Transform)args[key]).position : (Vector3)args[key];
        if (args.Contains("x")) to.x = Num(args["x"]);
        if (args.Contains("y")) to.y = Num(args["y"]);
        if (args.Contains("z")) to.z = Num(args["z"]);
        for (float t = 0f; ; )
        {
            t += real ? Time.unscaledDeltaTime : Time.deltaTime;
            // Motion is always linear and the easetype key is ignored, while real iTween eases,
            // with easeOutExpo as its default.
            Vector3 v = Vector3.Lerp(from, to, time <= 0f ? 1f : t / time);
            if (scale) transform.localScale = v; else if (local) transform.localPosition = v; else transform.position = v;
            if (time <= 0f || t >= time) break;
            yield return null;
        }
        if (args.Contains("oncomplete"))
        {
            GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }
}
