using UnityEngine;

/// <summary>
/// When the player first enters, this starts the potato objective's pre-event and its enterRoom
/// animation, and then disables itself, so it fires only once.
/// </summary>
public class PotatoPotatoeTrigger : MonoBehaviour {

    public PotatoPickupObjective _objective;

    public void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            _objective.DoPreEvent();
            _objective.InitiateAnim();
            gameObject.SetActive(false);
			
        }
    }
}
