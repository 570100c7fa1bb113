using UnityEngine;

/// <summary>
/// Same pickup flow as RuneI. The count is kept in runeA, and the icon time in RuneADisplayTime.
/// </summary>
public class RuneA : MonoBehaviour, IPickupable {
    public void OnPickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeA += 1;
        }

        if (GameVariables.runeA > 0)
        {
            GameVariables.RuneADisplayTime = 10f;
            Destroy(gameObject);
        }
    }

    public void OnDropped()
    {
        
    }
}
