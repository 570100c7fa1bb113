/*
 * Subscribes in Start to the ritual's completion event and sets the animator's OpenDoor trigger
 * when it fires. A completion raised before this Start runs is not seen.
 */
using UnityEngine;

public class RitualCompleteDoorTrigger : MonoBehaviour {

    [SerializeField]
    private Ritual _ritual;

    [SerializeField]
    private Animator _anim;

	// Use this for initialization
	void Start () {
        _ritual._OnRitualCompleted += _ritual__OnRitualCompleted;
	}

    private void _ritual__OnRitualCompleted(Ritual _instance)
    {
        _anim.SetTrigger("OpenDoor");
    }
}
