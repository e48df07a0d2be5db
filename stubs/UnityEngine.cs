// A plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    /// <summary>
    /// Ignores original and returns an empty object, unlike Unity, which clones it.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent) => new() { transform = { parent = parent } };
    /// <summary>
    /// Removes the object at once and only acts on GameObjects, whereas Unity defers destruction to
    /// the end of the frame and can also destroy components.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
    public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    static bool Dead(Object obj) => !Engine.scene.Contains((obj as Component)?.gameObject ?? obj as GameObject);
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

public class Camera : Component { public static Camera main; }

public class Collider : Component {
    public float radius;
    public bool isTrigger;

    internal bool Meets(Vector3 center, float radius) => (transform.position - center).magnitude <= radius + this.radius;
}

public class Transform : Component {
    public Vector3 localPosition;
    public Quaternion rotation;
    public Transform parent;

    /// <summary>
    /// Ignores the parent, unlike Unity, where position combines the local position with the
    /// parent's transform.
    /// </summary>
    public Vector3 position { get => localPosition; set => localPosition = value; }

    public void Translate(Vector3 translation) => position += translation;
}

public record struct Vector3(float x, float y, float z) {
    public static readonly Vector3 zero = new(), up = new(0, 1, 0), right = new(1, 0, 0);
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

public record struct RaycastHit(Collider rigidbody);

public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Time {
    public static float deltaTime = 0.01f, fixedDeltaTime = 0.02f;
}

public static class Physics {
    public static Vector3 gravity = new(0, -9.81f, 0);

    /// <summary>
    /// Ignores direction and maxDistance and only checks overlap at the origin, unlike Unity's
    /// swept cast.
    /// </summary>
    public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) =>
        Engine.All<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && c.Meets(origin, radius))
            .Select(c => new RaycastHit(c)).ToArray();
}

public static class Engine {
    public static List<GameObject> scene = new();
    static HashSet<MonoBehaviour> started = new();
    static float sinceFixedStep;

    internal static List<T> All<T>() => scene.SelectMany(go => go.components.OfType<T>()).ToList();

    public static void Frame(int count = 1) {
        for (; count > 1; count--) {
            Frame();
        }
        All<MonoBehaviour>().Where(started.Add).ToList().ForEach(b => Send(b, "Start"));
        for (sinceFixedStep += Time.deltaTime; sinceFixedStep >= Time.fixedDeltaTime; sinceFixedStep -= Time.fixedDeltaTime) {
            All<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
            // Sends OnTriggerEnter on every fixed step while colliders overlap, whereas Unity
            // sends it once on entry.
            foreach (var (trigger, other) in from t in All<Collider>() where t.isTrigger from o in All<Collider>() where o != t && o.Meets(t.transform.position, t.radius) select (t, o)) {
                trigger.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter", other));
            }
        }
        All<MonoBehaviour>().ForEach(b => Send(b, "Update"));
    }

    const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;

    static void Send(MonoBehaviour behaviour, string message, params object[] args) {
        if (behaviour != null) {
            (behaviour.GetType().GetMethod(message, Hidden) ?? behaviour.GetType().BaseType.GetMethod(message, Hidden))?.Invoke(behaviour, args);
        }
    }
}
