/*
 * Groups objectives into one ritual. InitiateRitual stores a completion callback, counts the
 * objectives and subscribes to each one's state event. Every COMPLETE notice raises the completed
 * count. Once the count reaches the number of objectives, the completion event fires and
 * RitualDone is set.
 */
using UnityEngine;

public class Ritual : MonoBehaviour
{
    /*Callback for when the ritual is completed and all of its objectives are solved*/
    public delegate void OnRitualCompleted(Ritual _instance);
    public event OnRitualCompleted _OnRitualCompleted;

    public ObjectiveBase[] _objectives;

    private int NumberOfObjectives;

    private int NumberOfCompletedObjectives;

    public bool RitualDone;

    // Use this for initialization
    void Start()
    {

    }

    public void InitiateRitual(OnRitualCompleted _RitualCompleteCallback)
    {
        // The callback is added on every call, so initiating twice subscribes it twice.
        _OnRitualCompleted += _RitualCompleteCallback;

        // A null or empty array gives zero objectives, and then no objective is initiated.
        if (_objectives != null && _objectives.Length > 0) { NumberOfObjectives = _objectives.Length; }
        else { NumberOfObjectives = 0; }
        NumberOfCompletedObjectives = 0;

        if (NumberOfObjectives > 0) { InitiateObjectives(); }

        Debug.Log("Ritual initiated");
    }

    public void InitiateObjectives()
    {
        for (int i = 0; i < _objectives.Length; i++)
        {
            _objectives[i].InitiateObjective(OnObjectiveStateChange);
        }
    }

    private void OnObjectiveStateChange(ObjectiveBase.ObjectiveStates _state)
    {
        switch (_state)
        {
            case ObjectiveBase.ObjectiveStates.COMPLETE:
                // This counts notices, not distinct objectives, so one objective reporting
                // COMPLETE twice counts twice.
                NumberOfCompletedObjectives += 1;
                CheckRitualProgress();
                break;
            default:
                break;
        }
    }

    private void CheckRitualProgress()
    {
        // With 3 objectives, the third COMPLETE fires the event. Any further COMPLETE fires it
        // again, because the check is >=.
        if (NumberOfCompletedObjectives >= NumberOfObjectives)
        {
            if (_OnRitualCompleted != null)
            {
                _OnRitualCompleted(this);
            }
            // This is set after the callbacks run, so handlers still read RitualDone as false.
            RitualDone = true;
        }
    }
}
