/*
 * A left-click pickup adds one to runeU. If runeU is then positive, the U icon timer is set to 10
 * and this object is destroyed. Dropping has no effect.
 */
using UnityEngine;

public class RuneU : MonoBehaviour, IPickupable{
    public void OnPickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeU += 1;
        }

        if (GameVariables.runeU > 0)
        {
            GameVariables.RuneUDisplayTime = 10f;
            Destroy(gameObject);
        }
    }

    public void OnDropped()
    {
        if (Input.GetMouseButtonDown(0))
        {
        }
    }
}
