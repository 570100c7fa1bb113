/*
 * An objective solved by carrying this object while moving. OnPickup begins the objective and
 * OnDropped pauses it. While the state is STARTED, Update adds time only on frames where
 * Movement.CurrentVelocity exceeds 0.02. After HoldTime seconds it reports success once, and the
 * base class turns that into COMPLETE. The state handler keeps the animator's carry flag in step
 * with the state.
 */
using UnityEngine;

public class PotatoPickupObjective : ObjectiveBase, IPickupable {

    public Animator anim;
    private float TimeHeld;
    /// <summary>
    /// This latches after the first success report, so TrySolveObjective is not called again on
    /// every later frame.
    /// </summary>
    private bool Complete = false;

    [SerializeField]
    private float HoldTime = 20f;
	
	public override void InitiateObjective(OnObjectiveStateChange _OnObjectiveStateChangeCallback)
    {
        base.InitiateObjective(_OnObjectiveStateChangeCallback);
    }

    public override void CompleteObjective()
    {
        base.CompleteObjective();
    }

    void Update()
    {
        // Only STARTED counts time. With RequireFocus set, BeginObjective enters
        // STARTED_REQUIRE_FOCUS instead, and nothing accumulates.
        switch (_currentState)
        {
            case ObjectiveStates.STARTED:

                // TimeHeld is never reset, so carrying time adds up across pickups. For example,
                // 12 s, then a drop, then 8 more s reaches the default 20.
                if (TimeHeld < HoldTime)
                {
                    if (Mathf.Abs(Movement.CurrentVelocity.magnitude) > 0.02f)
                    {
                        TimeHeld += 1f * Time.deltaTime;
                    }
                    
                }
                else
                {
                    if (!Complete)
                    {
                        Complete = true;
                        TrySolveObjective(true);
                    }
                    
                }

                break;
            default:
                break;
        }
    }

    public void OnPickup()
    {
        BeginObjective();
    }

    public void OnDropped()
    {
        PauseObjective();
    }

    public override void TrySolveObjective(bool success)
    {
        base.TrySolveObjective(success);
    }

    public void InitiateAnim()
    {
        anim.SetTrigger("enterRoom");
    }

    protected override void OnStateChange(ObjectiveStates _state)
    {
        // carry is true only in STARTED; every other state, including SLUMBERING after a drop,
        // clears it. The base call afterwards records the state and chains success into COMPLETE.
        switch (_state)
        {
            case ObjectiveStates.STARTED:
                anim.SetBool("carry", true);
            break;
        default:
                anim.SetBool("carry", false);
                break;
        }




        base.OnStateChange(_state);
    }

    
}
