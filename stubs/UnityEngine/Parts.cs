// Stand-in for the Unity engine's components, values and services that the game's scripts use.
// Components hold their values and nothing more: nothing is drawn, moved by physics or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public float rotation;
    /// <summary>
    /// Sets rotation at once in this stub, where Unity's MoveRotation moves the body to the angle
    /// during the next physics step.
    /// </summary>
    public void MoveRotation(float angle) => rotation = angle;
}

public class WheelJoint2D : Behaviour { }

public class Collider2D : Behaviour { }

public class MeshRenderer : Behaviour { }

public class SpriteRenderer : Behaviour { }

public class Collision
{
    public GameObject gameObject;
}

public class AudioSource : Behaviour
{
    public bool loop, isPlaying;
    public float pitch = 1;
    /// <summary>
    /// isPlaying turns true and never back in this stub, where Unity clears it once a non-looping
    /// clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Animator : Behaviour
{
    public Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class TextMesh : Component
{
    public string text;
}

public class LineRenderer : Component
{
    public Vector3[] positions = new Vector3[2];

    public int GetPositions(Vector3[] into)
    {
        positions.CopyTo(into, 0);
        return positions.Length;
    }

    public void SetPositions(Vector3[] from) => positions = (Vector3[])from.Clone();
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public void Set(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// A 2D game turns about z alone, so a rotation is kept as its Euler angles.
public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion identity => new();
    public override string ToString() => eulerAngles.ToString();
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public static class Mathf
{
    /// <summary>
    /// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not throw.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public struct Touch
{
    public int tapCount;
}

// The host sets the axes and the touches.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
    /// <summary>
    /// An axis that is not set gives 0 in this stub, unlike Unity, which throws for an axis its
    /// input settings lack.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in a file in the working directory: Save writes it, Reload reads it again.
public static class PlayerPrefs
{
    public const string file = "PlayerPrefs.txt";
    static Dictionary<string, int> prefs;

    static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
        ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
        : new();

    public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => Prefs[key] = value;
    public static void Save() => File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));
    public static void Reload() => prefs = null;
}

// Quit ends the host's run.
public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}

public static class Physics2D
{
    // Points, not shapes: an active collider on a layer of the mask, placed within the radius.
    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
        Engine.Active<Collider2D>().FirstOrDefault(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0
            && Math.Pow(c.transform.position.x - point.x, 2) + Math.Pow(c.transform.position.y - point.y, 2) <= radius * radius);
}
