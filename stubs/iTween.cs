// Stand-in for the iTween tweening library, which no package registry serves: MoveTo on local x or y
// and RotateTo on local z, linear or easeInQuad, run by the engine stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear,
        easeInQuad
    }

    class Tween
    {
        public GameObject target;
        public string property;
        public float from, to;
        public double time, elapsed;
        public EaseType ease;
    }

    static readonly List<Tween> running = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        string axis = args.ContainsKey("x") ? "x" : "y";
        Begin(target, axis, args[axis], args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Begin(target, "rotation z", args["z"], args);
    }

    /// <summary>Starts from where the object is; a new tween of the same property replaces the running one.</summary>
    static void Begin(GameObject target, string property, object to, Hashtable args)
    {
        running.RemoveAll(t => t.target == target && t.property == property);
        running.Add(new Tween
        {
            target = target,
            property = property,
            from = Get(target.transform, property),
            to = Convert.ToSingle(to),
            time = Convert.ToSingle(args["time"]),
            ease = (EaseType)args["easetype"]
        });
    }

    /// <summary>Moves each tween on by step seconds; a finished one lands exactly on its target.</summary>
    internal static void Advance(double step)
    {
        running.RemoveAll(t => t.target.destroyed);
        foreach (Tween tween in running.ToArray())
        {
            tween.elapsed += step;
            if (tween.elapsed >= tween.time - Engine.Margin)
            {
                Set(tween.target.transform, tween.property, tween.to);
                running.Remove(tween);
                continue;
            }
            double t = tween.elapsed / tween.time;
            if (tween.ease == EaseType.easeInQuad)
                t *= t;
            Set(tween.target.transform, tween.property, (float)(tween.from + (tween.to - tween.from) * t));
        }
    }

    static float Get(Transform transform, string property)
    {
        switch (property)
        {
            case "x":
                return transform.localPosition.x;
            case "y":
                return transform.localPosition.y;
            default:
                return transform.localEulerAngles.z;
        }
    }

    static void Set(Transform transform, string property, float value)
    {
        Vector3 position = transform.localPosition;
        Vector3 rotation = transform.localEulerAngles;
        switch (property)
        {
            case "x":
                position.x = value;
                break;
            case "y":
                position.y = value;
                break;
            default:
                rotation.z = value;
                break;
        }
        transform.localPosition = position;
        transform.localEulerAngles = rotation;
    }
}
