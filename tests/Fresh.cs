using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new launch on an empty data folder for each test.
public abstract class Fresh
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "ac-test-" + Guid.NewGuid().ToString("N"));

    protected Fresh() { Host.Reset(dataPath); }

    protected static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
