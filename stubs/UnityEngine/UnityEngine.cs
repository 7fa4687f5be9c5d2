// Stands in for Unity's UnityEngine: the members the scripts call, and Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() => GameObject.scene.SelectMany(o => o.components).OfType<T>().ToArray();

    /// <summary>
    /// Unlike Unity, which destroys at the end of the frame and also accepts components, this
    /// removes only a GameObject, at once; a component passed in becomes null, so nothing is
    /// removed.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    internal List<Component> components = new();
    public Transform transform = new();

    public GameObject()
    {
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new(0, 0, 0, 1);

    public void Rotate(Vector3 axis, float angle)
    {
        var q = new N.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w)
            * N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new(axis.x, axis.y, axis.z)), angle * MathF.PI / 180);
        rotation = new(q.X, q.Y, q.Z, q.W);
    }
}

public record struct Vector3(float x, float y, float z = 0);

public record struct Quaternion(float x, float y, float z, float w);

public class Rigidbody : Component
{
    public Vector3 velocity;
    internal List<GameObject> touching = new();
}

public class Camera : Component { }

public class Collision { }

public class AudioClip { }

public class AudioSource : Component
{
    public void Play() => Console.WriteLine("sound: play");

    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: one shot");
}

public enum KeyCode { A, D, LeftArrow, RightArrow, Space }

public static class Input
{
    internal static KeyCode[] held;

    public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public record WaitForSeconds(float seconds);

public class SerializeField : Attribute { }

public static class Engine
{
    static float time;
    static List<(IEnumerator routine, float at)> routines = new();
    static HashSet<MonoBehaviour> started = new();

    public static void Frame(float deltaTime, params KeyCode[] held)
    {
        (Time.deltaTime, Input.held) = (deltaTime, held);
        time += deltaTime;
        Call(Object.FindObjectsOfType<MonoBehaviour>().Where(started.Add), "Start");
        foreach (var body in Object.FindObjectsOfType<Rigidbody>())
        {
            body.velocity.y -= 9.81f * deltaTime;
            var p = body.transform.position;
            p.y += body.velocity.y * deltaTime;
            if (p.y < 0)
            {
                p.y = body.velocity.y = 0;
            }
            body.transform.position = p;
            // Contact here is any other scene object within 1 unit on both x and y, with no
            // Collider needed, unlike Unity; OnCollisionEnter goes to every component of both
            // objects once, and again only after they have parted.
            var touching = GameObject.scene.Where(o => o != body.gameObject
                && Math.Abs(o.transform.position.x - p.x) < 1 && Math.Abs(o.transform.position.y - p.y) < 1).ToList();
            foreach (var other in touching.Except(body.touching))
            {
                Call(body.gameObject.components.Concat(other.components), "OnCollisionEnter", new Collision());
            }
            body.touching = touching;
        }
        Call(Object.FindObjectsOfType<MonoBehaviour>(), "Update");
        foreach (var r in routines.Where(r => r.at <= time).ToList())
        {
            routines.Remove(r);
            Run(r.routine);
        }
    }

    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    static void Call(IEnumerable<Component> components, string name, params object[] args)
    {
        foreach (var c in components.ToList())
        {
            c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }
    }
}
