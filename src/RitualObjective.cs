using UnityEngine;

/// <summary>
/// Plain objective that adds nothing to ObjectiveBase.
/// </summary>
public class RitualObjective : ObjectiveBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void InitiateObjective(OnObjectiveStateChange _OnObjectiveStateChangeCallback)
    {
        base.InitiateObjective(_OnObjectiveStateChangeCallback);
    }

    public override void CompleteObjective()
    {
        base.CompleteObjective();
    }
}
