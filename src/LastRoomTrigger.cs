/*
 * The first time a collider tagged Player enters, this plays _source once. Every later entry
 * returns early.
 */
using UnityEngine;

public class LastRoomTrigger : MonoBehaviour {
    public AudioSource _source;

    private bool hasplayed = false;
	
	public void OnTriggerEnter(Collider col)
    {
        if (hasplayed == true) { return; }
        if (col.CompareTag("Player"))
        {
            _source.Play();
            hasplayed = true;
        }
    }
}
