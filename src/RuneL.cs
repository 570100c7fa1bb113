/*
 * Pickup on a frame with the left button pressed raises GameVariables.runeL. Once that counter is
 * above zero, the L icon timer is set to 10 and this object is destroyed. OnDropped has no effect.
 */
using UnityEngine;

public class RuneL : MonoBehaviour, IPickupable {

    public void OnPickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeL += 1;
        }
        if (GameVariables.runeL > 0)
        {
            GameVariables.RuneLDisplayTime = 10f;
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
