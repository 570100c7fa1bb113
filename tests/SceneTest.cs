using UnityEngine;
using Xunit;

// The engine stand-in's world and some game classes are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty world, with the game's static state as a fresh start leaves it.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1 / 64f;

    protected SceneTest()
    {
        Host.Reset();
        RoomManager._instance = null;
        RoomManager._currentRoom = null;
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Step(Frame);
        }
    }
}
