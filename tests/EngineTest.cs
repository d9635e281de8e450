using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from nothing: no objects or scenes, no saved preferences, time at its start,
/// and the game's and the ad SDK's static fields back to their first values.
/// </summary>
public abstract class EngineTest
{
    // Taken before any test runs, so each test can put them back.
    static readonly (FieldInfo field, object value)[] FirstStatics = typeof(GamePlayController).Assembly.GetTypes().Append(typeof(Vungle))
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    protected EngineTest()
    {
        Host.Reset();
        foreach (var (field, value) in FirstStatics)
        {
            field.SetValue(null, value);
        }
    }

    // Loads a scene of the test's own at once.
    protected static void Play(Action build)
    {
        Host.AddScene("Test", build);
        Host.Start();
    }

    // Loads the example's scene of that name, after the frame that starts it.
    protected static void PlayGame(string scene)
    {
        GameScenes.Register();
        Host.Start(scene);
        Host.Run(0.04f);
    }
}
