/*
 * Checks rituals, ritual objectives, the ritual sound handler and the entry triggers. Objectives
 * are completed or moved through their states by direct calls, and the tests read the resulting
 * states, the listener's reports, the door animator flags, the current audio clip and how the
 * triggers react.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using States = ObjectiveBase.ObjectiveStates;

public class RitualTests : SceneTest
{
    /// <summary>
    /// Builds a door animator with a RitualCompleteDoorTrigger that watches the given ritual, so
    /// its OpenDoor flag shows whether that ritual has finished.
    /// </summary>
    static Animator Door(Ritual ritual)
    {
        Animator door = Add<Animator>("Door");
        RitualCompleteDoorTrigger trigger = door.gameObject.AddComponent<RitualCompleteDoorTrigger>();
        Host.SetField(trigger, "_ritual", ritual);
        Host.SetField(trigger, "_anim", door);
        return door;
    }

    [Fact]
    public void RitualsOpenTheirDoorsAndAllOfThemTheRoomDoor()
    {
        RitualObjective[] objectives = { Add<RitualObjective>("A1"), Add<RitualObjective>("A2"), Add<RitualObjective>("B1") };
        Ritual first = Add<Ritual>("First"), second = Add<Ritual>("Second");
        first._objectives = new ObjectiveBase[] { objectives[0], objectives[1] };
        second._objectives = new ObjectiveBase[] { objectives[2] };
        Animator firstDoor = Door(first), secondDoor = Door(second);
        RoomHandler room = Add<RoomHandler>("Room");
        Animator roomDoor = Add<Animator>("RoomDoor");
        roomDoor.gameObject.AddComponent<RoomCompleteDoorTrigger>().anim = roomDoor;
        Step();
        // After one frame the room handler is the current room.
        Assert.True(RoomManager._currentRoom == room);

        objectives[0].CompleteObjective();
        // The first ritual needs both of its objectives, so a single completion leaves its door
        // shut.
        Assert.False(firstDoor.GetBool("OpenDoor"));
        objectives[1].CompleteObjective();
        Assert.True(firstDoor.GetBool("OpenDoor"));
        // Completing the same objective a second time does not unlock the room, which stays locked
        // until the second ritual's objective also completes.
        objectives[1].CompleteObjective();
        Assert.False(room.UnlockedDoor);
        Assert.False(roomDoor.GetBool("OpenDoor"));
        objectives[2].CompleteObjective();
        Assert.True(secondDoor.GetBool("OpenDoor"));
        Assert.True(room.UnlockedDoor);
        Assert.True(roomDoor.GetBool("OpenDoor"));
    }

    [Fact]
    public void EachStatePlaysItsClipsOneAfterAnother()
    {
        RitualObjective objective = Add<RitualObjective>("Objective");
        AudioSource source = objective.gameObject.AddComponent<AudioSource>();
        RitualSoundHandler sounds = objective.gameObject.AddComponent<RitualSoundHandler>();
        sounds._objective = objective;
        Host.SetField(sounds, "_source", source);
        // Two clips of half a second for each state.
        AudioClip[] Clips(string state) => new[] { AudioClip.Create(state + 1, 22050, 1, 44100, false), AudioClip.Create(state + 2, 22050, 1, 44100, false) };
        sounds._PreliminaryAudio = Clips("pre");
        sounds._OnBeganObjectiveClips = Clips("began");
        sounds._OnPausedObjectiveClips = Clips("paused");
        sounds._OnSolvedObjectiveClips = Clips("solved");
        sounds._OnFailedObjectiveClips = Clips("failed");
        Step();

        objective.DoPreEvent();
        Assert.Equal("pre1", source.clip.name);
        Step(16);
        // Beginning the objective replaces the preliminary clip at once, although that clip was
        // only 16 of its 32 frames in.
        objective.BeginObjective();
        Assert.Equal("began1", source.clip.name);
        Step(16);
        Assert.Equal("began1", source.clip.name);
        Step(15);
        Assert.Equal("began1", source.clip.name);
        // Each half-second clip lasts 32 frames: after 16 and then 15 more the first clip is still
        // playing, and the next frame starts the second clip of the same state.
        Step();
        Assert.Equal("began2", source.clip.name);
        Assert.True(source.isPlaying);

        // Each later state change switches straight to the first clip of its own list without
        // waiting for the current clip to end.
        objective.PauseObjective();
        Assert.Equal("paused1", source.clip.name);
        objective.TrySolveObjective(true);
        Assert.Equal("solved1", source.clip.name);
        objective.TrySolveObjective(false);
        Assert.Equal("failed1", source.clip.name);
        sounds.PlayPreliminaryAudio();
        Assert.Equal("pre1", source.clip.name);
    }

    [Fact]
    public void ACompletedObjectiveIgnoresRequestsAndAFailedSolveResets()
    {
        RitualObjective objective = Add<RitualObjective>("Objective");
        List<States> seen = new List<States>();
        // InitiateObjective takes a listener, here seen.Add, that receives each reported state.
        objective.InitiateObjective(seen.Add);
        objective.TrySolveObjective(false);
        // A failed solve reports TRY_SOLVE_FAIL and then RESET, and leaves the objective in RESET.
        Assert.Equal(new[] { States.TRY_SOLVE_FAIL, States.RESET }, seen);
        Assert.Equal(States.RESET, objective._currentState);

        objective.CompleteObjective();
        // Clearing after the completion discards whatever it reported, so the empty list below
        // shows that the later calls reported nothing.
        seen.Clear();
        objective.DoPreEvent();
        objective.BeginObjective();
        objective.PauseObjective();
        Assert.Empty(seen);
        Assert.Equal(States.COMPLETE, objective._currentState);
    }

    [Fact]
    public void EntryTriggersAnswerThePlayerOnly()
    {
        RitualObjective objective = Add<RitualObjective>("Objective");
        int preEvents = 0;
        // Counts only the PREEVENT reports from the objective.
        objective._OnObjectiveStateChange += state => preEvents += state == States.PREEVENT ? 1 : 0;
        RuneStartTrigger start = Add<RuneStartTrigger>("RuneStart");
        start._objective = objective;
        LastRoomTrigger last = Add<LastRoomTrigger>("LastRoom");
        last._source = last.gameObject.AddComponent<AudioSource>();
        last._source.clip = AudioClip.Create("last", 44100, 1, 44100, false);
        Collider player = Add<Collider>("Player"), crate = Add<Collider>("Crate");
        player.gameObject.tag = "Player";
        Step();

        // A collider without the Player tag sets off neither trigger.
        start.OnTriggerEnter(crate);
        last.OnTriggerEnter(crate);
        Assert.Equal(0, preEvents);
        Assert.True(start.gameObject.activeSelf);
        Assert.False(last._source.isPlaying);

        start.OnTriggerEnter(player);
        Assert.Equal(1, preEvents);
        // The rune start trigger disables its own object once the player enters.
        Assert.False(start.gameObject.activeSelf);
        last.OnTriggerEnter(player);
        Assert.True(last._source.isPlaying);
        // The one-second clip ends within 64 frames, and entering again does not restart it.
        Step(64);
        Assert.False(last._source.isPlaying);
        last.OnTriggerEnter(player);
        Assert.False(last._source.isPlaying);
    }
}
