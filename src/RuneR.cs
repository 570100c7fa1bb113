/*
 * Picking this up with the left button down this frame adds one to runeR. When runeR is positive,
 * it shows the R icon for 10 seconds and destroys this object. The drop handler does nothing.
 */
using UnityEngine;

public class RuneR : MonoBehaviour, IPickupable {

    public void OnPickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeR += 1;
        }

        if (GameVariables.runeR > 0)
        {
            GameVariables.RuneRDisplayTime = 10f;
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
