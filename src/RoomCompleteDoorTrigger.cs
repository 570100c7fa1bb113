using UnityEngine;

public class RoomCompleteDoorTrigger : MonoBehaviour {

    public Animator anim;
	// Use this for initialization
     RoomHandler _currentRoom;
	/// <summary>
	/// Prefers the room registered in RoomManager and falls back to any RoomHandler in the loaded
	/// scenes.
	/// </summary>
	void Start () {
        if (RoomManager._currentRoom)
        {
            _currentRoom = RoomManager._currentRoom;
        }
        else
        {
            _currentRoom = FindObjectOfType<RoomHandler>();
        }
        _currentRoom.OnDoorUnlocked += OnComplete;
	}

    private void OnComplete()
    {
        anim.SetTrigger("OpenDoor");
    }
}
