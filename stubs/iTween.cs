// Stand-in for iTween: ValueTo moves a float from "from" to "to" over "time" seconds, sending
// "onupdate" by name to the target each frame; Hash builds its argument table.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]), time = Convert.ToSingle(args["time"]), elapsed = 0;
        Engine.pending.Add(() =>
        {
            elapsed += Time.deltaTime;
            float p = Math.Min(1, elapsed / time);
            target.SendMessage((string)args["onupdate"], from + (to - from) * p);
            return p < 1;
        });
    }
}
