/*
 * Plays the potato objective from room entry to completion: the player enters a trigger, clicks to
 * carry the potato, walks, drops it and picks it up again. At each step the test checks the
 * objective's state and its animator flags.
 */
using UnityEngine;
using Xunit;
using States = ObjectiveBase.ObjectiveStates;

public class PotatoTests : SceneTest
{
    [Fact]
    public void CarryingThePotatoWhileWalkingSolvesIt()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        Collider body = player.AddComponent<Collider>();
        Movement movement = player.AddComponent<Movement>();
        Host.SetField(movement, "_playerModel", Add<CapsuleCollider>("Model").transform);
        Host.SetField(movement, "_movementSpeed", 2f);
        View().transform.SetParent(player.transform);
        GameObject potatoBody = Box("Potato", new Vector3(0, 0, 3));
        potatoBody.AddComponent<Rigidbody>();
        PotatoPickupObjective potato = potatoBody.AddComponent<PotatoPickupObjective>();
        Animator anim = potato.anim = potatoBody.AddComponent<Animator>();
        Host.SetField(potato, "HoldTime", 1f);
        Add<Ritual>("Ritual")._objectives = new ObjectiveBase[] { potato };
        Add<RoomHandler>("Room");
        PotatoPotatoeTrigger trigger = Add<PotatoPotatoeTrigger>("Entry");
        trigger._objective = potato;
        Step();

        // Entering the trigger with the Player-tagged collider moves the objective to PREEVENT and
        // sets enterRoom.
        trigger.OnTriggerEnter(body);
        Assert.Equal(States.PREEVENT, potato._currentState);
        Assert.True(anim.GetBool("enterRoom"));

        void Walk(int frames)
        {
            Input.SetAxis("Vertical", 1);
            Step(frames);
            Input.SetAxis("Vertical", 0);
        }
        Click();
        Assert.Equal(States.STARTED, potato._currentState);
        Assert.True(anim.GetBool("carry"));
        // Neither 128 still frames nor 32 walking frames complete it, but it completes one frame
        // after a second 32-frame walk, so only walking while carrying counts, summed across
        // carries toward the one-second HoldTime.
        Step(128);
        Walk(32);
        Click();
        Assert.Equal(States.SLUMBERING, potato._currentState);
        Assert.False(anim.GetBool("carry"));
        Click();
        Walk(32);
        Assert.Equal(States.STARTED, potato._currentState);
        Step();
        Assert.Equal(States.COMPLETE, potato._currentState);
    }
}
