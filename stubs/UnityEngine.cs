// Stand-in for the Unity engine: a plain model in world space.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object { }

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public GameObject() => transform = AddComponent<Transform>();
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // As the engine calls Awake and LateUpdate.
    public void SendMessage(string methodName)
    {
        // A component without the method is skipped silently, where Unity's default SendMessage
        // logs an error when nothing receives it.
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public class Transform : Component
{
    /// <summary>
    /// Positions are world values that never follow the parent, unlike Unity, where moving a parent
    /// moves its children.
    /// </summary>
    public Transform parent;
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation = Quaternion.LookRotation(new(0, 0, 1));
    public Vector3 forward => rotation.forward;
    public Vector3 up => rotation.up;
    public bool IsChildOf(Transform ancestor) => this == ancestor || parent != null && parent.IsChildOf(ancestor);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 one => new(1, 1, 1);
    /// <summary>
    /// A zero vector gives NaN here; Unity returns the zero vector.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
}

// Holds the forward and up axes.
public struct Quaternion
{
    public Vector3 forward, up;
    public static Quaternion LookRotation(Vector3 forward, Vector3? up = null) => new() { forward = forward.normalized, up = up ?? new(0, 1, 0) };
}

/// <summary>
/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
/// </summary>
public static class Mathf { public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max); }

public struct LayerMask { public int value; public static implicit operator LayerMask(int value) => new() { value = value }; }

public enum QueryTriggerInteraction { Ignore }

public struct RaycastHit { public Collider collider; public float distance; public Vector3 point, normal; }

// A sphere of radius 0.5.
public class Collider : Component
{
    public Collider() => Physics.colliders.Add(this);
}

// Hits come in the order the colliders were made.
public static class Physics
{
    internal static readonly List<Collider> colliders = new();

    /// <summary>
    /// layerMask and queryTriggerInteraction are ignored, so every collider is tested, unlike
    /// Unity.
    /// </summary>
    public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask, QueryTriggerInteraction queryTriggerInteraction)
    {
        direction = direction.normalized;
        var hits = new List<RaycastHit>();
        foreach (var collider in colliders)
        {
            var toCentre = collider.transform.position - origin;
            var along = Vector3.Dot(toCentre, direction);
            // NaN, failing both tests, where the ray misses.
            var distance = along - MathF.Sqrt(0.25f - Vector3.Dot(toCentre, toCentre) + along * along);
            var point = origin + direction * distance;
            if (distance >= 0 && distance <= maxDistance)
                hits.Add(new RaycastHit { collider = collider, distance = distance, point = point, normal = (point - origin - toCentre).normalized });
        }
        return hits.ToArray();
    }

    public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance, LayerMask layerMask, QueryTriggerInteraction queryTriggerInteraction)
    {
        var hits = RaycastAll(origin, direction, maxDistance, layerMask, queryTriggerInteraction).Take(results.Length).ToArray();
        hits.CopyTo(results, 0);
        return hits.Length;
    }
}

public class Renderer : Component
{
    public MaterialPropertyBlock propertyBlock;
    public void SetPropertyBlock(MaterialPropertyBlock properties) => propertyBlock = properties;
}

public class MaterialPropertyBlock : Dictionary<string, float>
{
    public void SetFloat(string name, float value) => this[name] = value;
}
