// Stand-in for the iTween tweening plug-in: Hash and MoveTo with the keys the scripts use (x, y,
// position, time, delay, easeType, oncomplete, oncompletetarget). The object moves in a straight
// line over scaled time, 1 s unless "time" says otherwise (easeType is taken and not modelled); a
// new MoveTo replaces the running one, and on arrival oncomplete is sent to oncompletetarget (the
// moved object by default), no receiver required. It is not iTween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Hashtable args;
    private float elapsed;
    private bool begun;
    private Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Destroy(target.GetComponent<iTween>());
        target.AddComponent<iTween>().args = args;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0f);
        if (elapsed < delay)
        {
            return;
        }
        if (!begun)
        {
            begun = true;
            from = transform.position;
        }
        Vector3 to = args["position"] is Vector3 p ? p : new Vector3(Number("x", from.x), Number("y", from.y), from.z);
        float t = Math.Min(1f, (elapsed - delay) / Number("time", 1f));
        transform.position = from + (to - from) * t;
        if (t >= 1f)
        {
            Destroy(this);
            if (args["oncomplete"] is string message)
            {
                GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
                receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }
}
