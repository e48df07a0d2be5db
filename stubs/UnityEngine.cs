// A plain stand-in for the Unity engine: only what the scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    internal bool dead => !Engine.scene.Contains((this as Component)?.gameObject ?? this as GameObject);

    public static GameObject Instantiate(GameObject original, Transform parent) => new() { transform = { parent = parent } };
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
    public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object {
    public Transform transform;
    public int layer;
    internal List<Component> components = new();

    public GameObject() {
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
}

public class MonoBehaviour : Component { }

public class Transform : Component {
    public Vector3 localPosition;
    public Quaternion rotation;
    public Transform parent;

    public Vector3 position {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Translate(Vector3 translation) => position += translation;
}

public class Camera : Component {
    public static Camera main;
}

public class Rigidbody : Component { }

public class Collider : Component {
    public float radius;
    public bool isTrigger;
}

public record struct Vector3(float x, float y, float z) {
    public static readonly Vector3 zero = new(0, 0, 0), up = new(0, 1, 0), right = new(1, 0, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
    public bool Equals(Vector3 other) => (this - other).magnitude < 1e-5f;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Vector2(float x, float y) {
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Quaternion(float x, float y, float z, float w);

public record struct Color(float r, float g, float b, float a);

public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Time {
    public static float deltaTime = 0.01f, fixedDeltaTime = 0.02f;
}

public struct RaycastHit {
    public Rigidbody rigidbody;
}

public static class Physics {
    public static Vector3 gravity = new(0, -9.81f, 0);

    public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) =>
        Engine.All<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && Engine.Meets(c, origin, radius, direction.normalized, maxDistance))
            .Select(c => new RaycastHit { rigidbody = c.GetComponent<Rigidbody>() }).ToArray();
}

public static class Engine {
    public static List<GameObject> scene = new();
    static HashSet<MonoBehaviour> started = new();
    static List<(Collider, Collider)> overlaps = new();
    static float sinceFixedStep;

    internal static List<T> All<T>() => scene.SelectMany(go => go.components.OfType<T>()).ToList();

    internal static bool Meets(Collider c, Vector3 from, float radius, Vector3 dir, float distance) {
        var offset = c.transform.position - from;
        return (offset - dir * Math.Clamp(offset.x * dir.x + offset.y * dir.y + offset.z * dir.z, 0, distance)).magnitude <= radius + c.radius;
    }

    public static void Frame() {
        All<MonoBehaviour>().Where(started.Add).ToList().ForEach(b => Send(b, "Start"));
        for (sinceFixedStep += Time.deltaTime; sinceFixedStep >= Time.fixedDeltaTime; sinceFixedStep -= Time.fixedDeltaTime) {
            All<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
            var now = (from trigger in All<Collider>() where trigger.isTrigger
                       from other in All<Collider>() where other != trigger && Meets(other, trigger.transform.position, trigger.radius, Vector3.zero, 0)
                       select (trigger, other)).ToList();
            foreach (var (trigger, other) in now.Except(overlaps)) {
                trigger.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter", other));
            }
            overlaps = now;
        }
        All<MonoBehaviour>().ForEach(b => Send(b, "Update"));
    }

    static void Send(MonoBehaviour behaviour, string message, params object[] args) {
        for (var type = behaviour.GetType(); behaviour != null && type != typeof(MonoBehaviour); type = type.BaseType) {
            var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) {
                method.Invoke(behaviour, args);
                return;
            }
        }
    }
}
