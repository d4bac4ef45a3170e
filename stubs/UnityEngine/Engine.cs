// Stand-in for the Unity engine: objects, components and the frame loop that a host drives. It
// draws nothing, simulates no physics and plays no sound; it lets the game's scripts run.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    public override string ToString() => name;

    /// <summary>
    /// Unlike Unity, which copies the tag, layer and active state, the clone here starts active,
    /// Untagged and on layer 0, and its components are shallow copies.
    /// </summary>
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform = (Transform)original.transform.CopyTo(copy);
        copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
        return copy;
    }

    /// <summary>
    /// Removes the object at once, where Unity destroys it only after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        Engine.objects.Remove(obj);
        obj.destroyed = true;
        obj.components.ForEach(c => c.destroyed = true);
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag = "Untagged";
    public int layer;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && !destroyed;
    /// <summary>
    /// Unlike Unity, showing or hiding an object calls no OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity runs Awake at once for a script added to an active object; here Awake waits for
        // the next frame.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SendMessage(string methodName, object value = null) => GetComponents<MonoBehaviour>().ToList().ForEach(s => s.Call(methodName, value));

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new(1, 1, 1);

    public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
    public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
}

public class Behaviour : Component
{
    public bool enabled = true;
    public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
    // Calls a method of the script by name, private ones too, as the engine calls Start or Update.
    internal void Call(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        object[] args = method?.GetParameters().Length > 0 ? new[] { value } : null;
        if (method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) Engine.Resume(this, routine);
    }

    public void StartCoroutine(string methodName) => Call(methodName, null);
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The frame loop: the host calls Frame once for each 0.02 s of real time.
public static class Engine
{
    internal static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new();
    static HashSet<MonoBehaviour> awoken = new(), started = new();
    static double time, fixedTime;

    internal static IEnumerable<T> Active<T>() => objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>());

    static IEnumerable<MonoBehaviour> Scripts() => Active<MonoBehaviour>().Where(s => s.isActiveAndEnabled);

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Frame()
    {
        SceneManagement.SceneManager.Swap();
        foreach (var script in Scripts().Where(awoken.Add)) script.Call("Awake", null);
        foreach (var script in Scripts().Where(started.Add)) script.Call("Start", null);
        time += 0.02 * Time.timeScale;
        for (fixedTime += 0.02 * Time.timeScale; fixedTime > 0.02 - 1e-6; fixedTime -= 0.02)
        {
            Time.deltaTime = 0.02f;
            foreach (var script in Scripts()) script.Call("FixedUpdate", null);
        }
        Time.deltaTime = 0.02f * Time.timeScale;
        foreach (var script in Scripts()) script.Call("Update", null);
        foreach (var due in routines.Where(r => r.wake < time + 1e-6).ToList())
        {
            routines.Remove(due);
            if (!due.owner.destroyed) Resume(due.owner, due.routine);
        }
    }
}
