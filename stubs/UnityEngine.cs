// Stands in for Unity, which is not rebuilt. A Quaternion is a yaw in degrees; boxes are never rotated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the few Unity types the game uses, with Engine.Step playing one frame: it starts new
/// behaviours, sends trigger entries, runs Update, then resumes coroutines.
/// </summary>
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 up => new(0, 1, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);

    public static float Distance(Vector3 a, Vector3 b)
    {
        var d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Lerp(0, 1, t);
}

public struct Quaternion
{
    public float yaw;

    public static Vector3 operator *(Quaternion rotation, Vector3 v)
    {
        float angle = rotation.yaw * MathF.PI / 180, cos = MathF.Cos(angle), sin = MathF.Sin(angle);
        return new(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float time, deltaTime;
}

public enum KeyCode
{
    Space = 32,
    C = 99
}

public static class Input
{
    public static string keys = "";
    public static float GetAxis(string axisName) => axisName switch
    {
        "Vertical" => Held('w') - Held('s'),
        "Horizontal" => Held('d') - Held('a'),
        _ => 0
    };
    /// <summary>
    /// Stays true on every frame the key is listed, unlike Unity, which gives true only on the
    /// frame the key is first pressed.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => Held((char)key) == 1;
    static int Held(char key) => keys.Contains(key) ? 1 : 0;
}

public class Object
{
    public static T FindObjectOfType<T>() where T : Object => Engine.All<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public Transform transform;

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Engine.Objects.Add(this);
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
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Vector3 forward => rotation * Vector3.forward;
    public void Translate(Vector3 translation) => position += rotation * translation;
    public void Rotate(Vector3 axis, float angle) => rotation.yaw += axis.y * angle;
    /// <summary>
    /// Sets only the yaw, so any height difference is ignored, unlike Unity's LookAt, which also
    /// tilts the transform toward the point.
    /// </summary>
    public void LookAt(Vector3 worldPosition) =>
        rotation.yaw = MathF.Atan2(worldPosition.x - position.x, worldPosition.z - position.z) * 180 / MathF.PI;
}

public struct LayerMask
{
}

public struct RaycastHit
{
    public Collider collider;
}

public class Collider : Component
{
    public bool isTrigger;

    internal bool Overlaps(Vector3 center, Vector3 halfExtents)
    {
        Vector3 d = transform.position - center, reach = transform.localScale / 2 + halfExtents;
        return MathF.Abs(d.x) < reach.x && MathF.Abs(d.y) < reach.y && MathF.Abs(d.z) < reach.z;
    }
}

public static class Physics
{
    /// <summary>
    /// Takes the first collider, in object order, that overlaps the box at the cast's end but not
    /// at its start, and ignores orientation. Unity instead sweeps the box over the whole distance
    /// and reports the nearest hit.
    /// </summary>
    public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance)
    {
        hitInfo.collider = Engine.All<Collider>()
            .FirstOrDefault(c => c.Overlaps(center + direction * maxDistance, halfExtents) && !c.Overlaps(center, halfExtents));
        return hitInfo.collider != null;
    }
}

public class WaitForSeconds(float seconds)
{
    internal float until = Time.time + seconds;
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.Routines.Add(routine);
        }
    }
}

public static class Engine
{
    internal static List<GameObject> Objects = new();
    internal static List<IEnumerator> Routines = new();
    static HashSet<(Collider, Collider)> touching = new();

    internal static List<T> All<T>() => Objects.SelectMany(o => o.components).OfType<T>().ToList();

    public static void Step(float deltaTime)
    {
        var waiting = Routines.ToList();
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var fresh = All<MonoBehaviour>().Where(b => !b.started).ToList();
        fresh.ForEach(b => b.started = true);
        Call(fresh, "Start");
        var colliders = All<Collider>();
        var now = colliders.SelectMany(a => colliders.Where(b => a != b && (a.isTrigger || b.isTrigger)
            && a.Overlaps(b.transform.position, b.transform.localScale / 2)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
        {
            Call(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter", b);
        }
        touching = now;
        Call(All<MonoBehaviour>(), "Update");
        foreach (var routine in waiting.Where(Routines.Contains))
        {
            if (!(routine.Current is WaitForSeconds wait && Time.time < wait.until) && !routine.MoveNext())
            {
                Routines.Remove(routine);
            }
        }
    }

    static void Call(IEnumerable<MonoBehaviour> behaviours, string method, params object[] args)
    {
        foreach (var behaviour in behaviours)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}
