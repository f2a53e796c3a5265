// Stand-in for the Unity engine: what src/ calls, and the scene, frames and loads that example/ runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Rect
{
    public float x, y, width, height;
    public static Vector2 PointToNormalized(Rect rect, Vector2 point) => new((point.x - rect.x) / rect.width, (point.y - rect.y) / rect.height);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Screen
{
    /// <summary>
    /// A fixed width, whereas Unity reports the real screen's width.
    /// </summary>
    public static int width = 1080;
}

public static class Input
{
    public static Vector3 mousePosition;
}

public static class Time
{
    public static float timeScale = 1;
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
}

public class Object
{
    internal bool kept;
    /// <summary>
    /// Removes the object at once, and only if it is a GameObject, whereas Unity destroys at the
    /// end of the frame and can also destroy a single component.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    public static void DontDestroyOnLoad(Object target) => target.kept = true;
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    List<Component> components = new();
    public Transform transform;
    public bool activeSelf = true;

    public GameObject()
    {
        scene.Add(this);
        AddComponent<Transform>();
    }

    public static void LoadScene() => scene.RemoveAll(g => !g.kept);

    public static void Frame()
    {
        foreach (var g in scene.ToArray())
            foreach (var c in g.components.OfType<MonoBehaviour>().ToArray())
                if (scene.Contains(g))
                    c.Frame();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        if (c is Transform t)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

// Nothing has a parent, so the local position is the position.
public class Transform : Component
{
    public Vector3 position;
    public Vector3 localPosition { get => position; set => position = value; }
}

public class RectTransform : Transform
{
    public Vector2 pivot, sizeDelta;
    public Rect rect => new() { x = -pivot.x * sizeDelta.x, y = -pivot.y * sizeDelta.y, width = sizeDelta.x, height = sizeDelta.y };
}

// A screen-space overlay canvas: the point less the rect's position.
public static class RectTransformUtility
{
    public static void ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) => localPoint = new(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
}

// No renderer: a screen point stands for itself.
public class Camera : Component
{
    public static Camera main;
    public float nearClipPlane = 0.3f;
    /// <summary>
    /// The last camera made becomes main, whereas Unity returns the first enabled camera tagged
    /// MainCamera.
    /// </summary>
    public Camera() => main = this;
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public class MonoBehaviour : Component
{
    List<IEnumerator> routines = new();
    bool started;

    /// <summary>
    /// Finds only non-public methods, so a public Awake, Start or Update is never called, unlike
    /// Unity, which calls them whatever their access.
    /// </summary>
    internal void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

    internal void Frame()
    {
        if (!started)
        {
            started = true;
            Call("Start");
        }
        var running = routines.ToArray();
        Call("Update");
        foreach (var r in running)
            if (!r.MoveNext())
                routines.Remove(r);
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add(routine);
    }
}
