using UnityEngine;

/// <summary>
/// Base state machine for ritual objectives. Every state change goes through one event, and
/// OnStateChange records the state and chains the follow-on states.
/// </summary>
public class ObjectiveBase : MonoBehaviour
{
    public enum ObjectiveStates
    {
        RESET,                  //When requested to reset, state goes to this
        PREEVENT,               //Beginning event, used to call on associated gameobjects that may want to do something,
        SLUMBERING,             //When the objective has been initiated, but not started,
        STARTED,                //When the objective as been started by an event,
        STARTED_REQUIRE_FOCUS,  //When the objective has been started by an event, however it requires player input,
        TRY_SOLVE_SUCCESS,      //When the objective has been successfully solved,
        TRY_SOLVE_FAIL,         //When the objective has failed to be solved,
        COMPLETE                //When the objective is completed,
    }

    public ObjectiveStates _currentState;

    /*Callback when objective state changes*/
    public delegate void OnObjectiveStateChange(ObjectiveStates _state);   //declaring the handling method
    public event OnObjectiveStateChange _OnObjectiveStateChange; //Declaring an event;

    public bool RequireFocus = false;
 
    /*Called when a ritual begins, to tell this objective it is infact part of a ritual*/
    public virtual void InitiateObjective(OnObjectiveStateChange _OnObjectiveStateChangeCallback)
    {
        // The Ritual callback is added before OnStateChange, so the Ritual sees each state before
        // _currentState is updated. Calling this twice subscribes both handlers twice.
        _OnObjectiveStateChange += _OnObjectiveStateChangeCallback;
        _OnObjectiveStateChange += OnStateChange;
        Debug.Log("Objective initiated");
    }

    public virtual void DoPreEvent()
    {
        // A completed objective ignores requests to pre-event, begin and pause.
        if (_currentState == ObjectiveStates.COMPLETE) { return; }

        if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.PREEVENT); }
    }


    public virtual void BeginObjective(OnObjectiveStateChange _StateCallback = null)
    {
        if (_currentState == ObjectiveStates.COMPLETE) { return; }

        // A callback passed here is added again on each call, so repeated calls make it fire more
        // than once.
        if (_StateCallback != null) { _OnObjectiveStateChange += _StateCallback; }

        if (RequireFocus) { if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.STARTED_REQUIRE_FOCUS); } }
        else { if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.STARTED); } }
    }

    public virtual void PauseObjective()
    {
        if (_currentState == ObjectiveStates.COMPLETE) { return; }

        if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.SLUMBERING); }
    }

    public virtual void TrySolveObjective() { }

    /// <summary>
    /// This fires the event only if someone has subscribed, so nothing happens unless
    /// InitiateObjective was called before.
    /// </summary>
    public virtual void TrySolveObjective(bool Success)
    {
        if (Success)
        {
            if (_OnObjectiveStateChange != null)
            {
                _OnObjectiveStateChange(ObjectiveStates.TRY_SOLVE_SUCCESS);
            }
        }
        else
        {
            if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.TRY_SOLVE_FAIL); }
            else { Debug.Log("OnStateChange was null"); }
        }
    }

    public virtual void CompleteObjective()
    {
        if (_OnObjectiveStateChange != null) { _OnObjectiveStateChange(ObjectiveStates.COMPLETE); }
    }

    public virtual void ResetObjective() { }

    /// <summary>
    /// Raising the event from inside this handler is nested. SUCCESS leads to COMPLETE, and FAIL
    /// leads to RESET and then ResetObjective.
    /// </summary>
    protected virtual void OnStateChange(ObjectiveStates _state)
    {
        Debug.Log("CurrentState changed: " + _state);
        _currentState = _state;

        switch (_currentState)
        {
            case ObjectiveStates.TRY_SOLVE_SUCCESS:
                // This line assumes the event is not null, which holds because this handler is
                // itself subscribed to it.
                _OnObjectiveStateChange(ObjectiveStates.COMPLETE);
                break;
            case ObjectiveStates.TRY_SOLVE_FAIL:
                _OnObjectiveStateChange(ObjectiveStates.RESET);
                ResetObjective();
                Debug.Log("Resetting");
                break;
            default:
                break;
        }
    }
}
