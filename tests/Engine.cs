using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared stand-in, as after a scene load.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest() => EngineHost.Reset();
}
