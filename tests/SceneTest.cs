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
        Movement.CurrentVelocity = Vector3.zero;
        GameVariables._runes.Clear();
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// The view: a MainCamera at the origin looking along +z, grabbing with GrabAndDrop.
    /// </summary>
    protected static Camera View()
    {
        Camera view = Add<Camera>("Camera");
        view.gameObject.tag = "MainCamera";
        view.gameObject.AddComponent<GrabAndDrop>();
        return view;
    }

    protected static GameObject Box(string name, Vector3 position, int layer = 0)
    {
        GameObject box = new GameObject(name) { layer = layer };
        box.transform.position = position;
        box.AddComponent<Collider>();
        return box;
    }

    protected static void Click(int button = 0)
    {
        Input.PressMouseButton(button);
        Step();
    }

    protected static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Step(Frame);
        }
    }
}
