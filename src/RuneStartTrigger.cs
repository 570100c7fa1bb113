/*
 * When the player enters, starts the objective's pre-event, then disables itself so it fires once.
 */
using UnityEngine;

public class RuneStartTrigger : MonoBehaviour {

    public ObjectiveBase _objective;

    public void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Player"))
        {
            _objective.DoPreEvent();
            this.gameObject.SetActive(false);
        }
    }
}
