/*
 * Checks rune pickups and the rune ritual. A rune is carried by clicking it and then clicking in
 * front of a slot, and the tests read the counters, the letters the slots show, whether runes are
 * visible and the objective's state. BuildRitual fills the shared fields that Carry and the slot
 * readers use, so it must run first in each ritual test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuneTests : SceneTest
{
    const int SlotLayer = 8;

    [Fact]
    public void ClickingRuneACountsItAndShowsItsIconForTenSeconds()
    {
        // runeA is static, so it is zeroed before counting.
        GameVariables.runeA = 0;
        View();
        RuneA rune = Box("RuneA", new Vector3(0, 0, 3)).AddComponent<RuneA>();
        Add<ShowPickupRuneA>("Icons");
        Click();
        Assert.Equal(1, GameVariables.runeA);
        // A destroyed Unity object compares as false, so this checks that the clicked rune was
        // destroyed.
        Assert.False(rune);
        Assert.Equal("Textures/Cat", Assert.Single(GUI.drawn).texture.name);
        // After 600 frames, 9.375 seconds, the icon is still drawn; after 64 more, 10.375 seconds,
        // it is gone.
        Step(600);
        Assert.Single(GUI.drawn);
        Step(64);
        Assert.Empty(GUI.drawn);
    }

    Camera view;
    GameObject[] slots = new GameObject[6];
    RuneRitualObjective objective;
    /// <summary>
    /// Filled by BuildRitual; xUnit creates a new class instance for each test, so tests do not
    /// share these.
    /// </summary>
    Rune[] runes;

    /// <summary>
    /// Six slots in a row on SlotLayer, the rune ritual in a room, and runes r i t u a l r.
    /// </summary>
    void BuildRitual()
    {
        view = View();
        for (int i = 0; i < slots.Length; i++)
        {
            // Slots sit 2 units apart along x at z 5, and the child renderer is where a placed
            // rune's letter is shown.
            slots[i] = Box("Slot" + i, new Vector3(2 * i, 0, 5), SlotLayer);
            slots[i].tag = "Slot";
            Add<Renderer>("SlotRune" + i).transform.SetParent(slots[i].transform);
        }
        objective = Add<RuneRitualObjective>("RuneRitual");
        objective._runeSlots = slots;
        objective.gameObject.AddComponent<Ritual>()._objectives = new ObjectiveBase[] { objective };
        Add<RoomHandler>("Room");
        runes = "ritualr".Select((letter, i) =>
        {
            GameObject body = Box("Rune" + letter, new Vector3(20 + 2 * i, 0, 3));
            body.AddComponent<Rigidbody>();
            // The material name holds the rune's letter, and ShownLetter reads it back from the
            // slot.
            body.AddComponent<Renderer>().material = new Material { name = letter.ToString() };
            Rune rune = body.AddComponent<Rune>();
            rune._char = letter;
            rune._runerit = objective;
            rune._mask = 1 << SlotLayer;
            return rune;
        }).ToArray();
        Step();
    }

    void Carry(Rune rune, GameObject slot)
    {
        // Puts the view 2 units short of the rune to grab it, then 4 units short of the slot to
        // drop it there.
        view.transform.position = rune.transform.position - new Vector3(0, 0, 2);
        Click();
        view.transform.position = slot.transform.position - new Vector3(0, 0, 4);
        Click();
    }

    static bool Shown(GameObject slot) => slot.transform.GetChild(0).gameObject.activeSelf;

    static string ShownLetter(GameObject slot) => slot.transform.GetChild(0).GetComponent<Renderer>().material.name;

    [Fact]
    public void RunesOnTheSlotsMustSpellRitual()
    {
        BuildRitual();
        Carry(runes[0], slots[0]);
        Assert.Contains(runes[0], GameVariables._runes);
        Assert.False(runes[0].gameObject.activeSelf);
        Assert.True(Shown(slots[0]));
        Assert.Equal("r", ShownLetter(slots[0]));
        // The spare r is refused at the next slot: it stays in the world and the slot shows
        // nothing.
        Carry(runes[6], slots[1]);
        Assert.True(runes[6].gameObject.activeSelf);
        Assert.False(Shown(slots[1]));

        // "rtiual": six letters, the wrong word
        int[] wrongOrder = { 2, 1, 3, 4, 5 };
        for (int i = 0; i < wrongOrder.Length; i++)
        {
            Carry(runes[wrongOrder[i]], slots[i + 1]);
        }
        // With all six slots filled in the wrong order, every rune comes back, every slot is
        // cleared and the objective is reset.
        Assert.All(runes, rune => Assert.True(rune.gameObject.activeSelf));
        Assert.All(slots, slot => Assert.False(Shown(slot)));
        Assert.Equal(ObjectiveBase.ObjectiveStates.RESET, objective._currentState);

        for (int i = 0; i < slots.Length; i++)
        {
            Carry(runes[i], slots[i]);
        }
        Step();
        Assert.All(runes.Take(6), rune => Assert.False(rune));
        Assert.Equal(ObjectiveBase.ObjectiveStates.COMPLETE, objective._currentState);
    }

    [Fact]
    public void ARuneDroppedOnAFullSlotSendsTheOtherBack()
    {
        BuildRitual();
        Carry(runes[0], slots[0]);
        // Dropping i on the slot that holds r puts r back in the world and shows i.
        Carry(runes[1], slots[0]);
        Assert.True(runes[0].gameObject.activeSelf);
        Assert.False(runes[1].gameObject.activeSelf);
        Assert.Equal("i", ShownLetter(slots[0]));
    }
}
