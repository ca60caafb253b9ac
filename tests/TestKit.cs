using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new engine, an empty Kii server and the scripts' statics as
/// they were at start-up.</summary>
public abstract class GameTest
{
    static Dictionary<FieldInfo, object> initial;

    protected GameTest()
    {
        var statics = typeof(titleLogo).Assembly.GetTypes().Append(typeof(Aid))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericTypeDefinition && !f.DeclaringType.ContainsGenericParameters);
        initial ??= statics.ToDictionary(f => f, f => f.GetValue(null));
        foreach (var (field, value) in initial) field.SetValue(null, value);
        AudioController.playedMusic.Clear();
        Engine.Reset();
        KiiServer.Reset();
    }

    /// <summary>A scene object with a name, a tag and the components given.</summary>
    protected static GameObject Obj(string name, string tag = "Untagged", params Type[] components)
    {
        var g = new GameObject(name) { tag = tag };
        foreach (var c in components) g.AddComponent(c);
        return g;
    }

    protected static Touch Finger(float x, float y, TouchPhase phase, int id = 0, int taps = 1) =>
        new Touch { fingerId = id, position = new Vector2(x, y), phase = phase, tapCount = taps };

    /// <summary>Sets the touches and runs one frame.</summary>
    protected static void TouchFrame(params Touch[] touches)
    {
        Engine.SetTouches(touches);
        Engine.Frame();
    }

    protected static string Screen => string.Join("\n", Engine.Shown);
}
