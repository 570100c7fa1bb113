/*
 * Tracks a room's rituals and raises OnDoorUnlocked once every ritual has reported completion.
 * Awake registers the room with RoomManager. Start gathers the rituals and gives each one
 * OnRitualCompleted as its callback, which counts distinct instances against the total.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoomHandler : MonoBehaviour {

    public delegate void DoorUnlocked();
    public event DoorUnlocked OnDoorUnlocked;

    public bool UnlockedDoor = false;
    int NumberOfRituals;
    int NumberOfCompletedRituals;
    public Ritual[] _rituals;
    List<Ritual> _CompletedRituals = new List<Ritual>();

    // Registers this room before the door triggers look it up in their Start.
    void Awake () {
        RoomManager._currentRoom = this;
    }

	// Use this for initialization
	void Start () {

        // With none assigned, every Ritual in the loaded scenes is used.
        if(_rituals == null || _rituals.Length == 0)
        {
            _rituals = FindObjectsOfType<Ritual>();
        }

        // With zero rituals no completion ever arrives, so the door event never fires.
        NumberOfRituals = _rituals.Length;
        NumberOfCompletedRituals = 0;
        InitiateRituals();
	}

	// Update is called once per frame
	void Update () {
	
	}
	
    public void InitiateRituals()
    {
        for(int x = 0;x< _rituals.Length;x++)
        {
            _rituals[x].InitiateRitual(OnRitualCompleted);
        }
    }

    public void OnRitualCompleted(Ritual _instance)
    {
        // Repeat reports from the same ritual are ignored, so each ritual counts once.
        if(_CompletedRituals.Contains(_instance))
        {
            return;
        }

        _CompletedRituals.Add(_instance);
        NumberOfCompletedRituals++;

        if(NumberOfCompletedRituals >= NumberOfRituals)
        {
            if(OnDoorUnlocked != null)
                OnDoorUnlocked();
            UnlockedDoor = true;
        }

    }
}
