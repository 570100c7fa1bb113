/*
 * OnPickup raises runeT if the left button went down this frame. Whenever runeT is above zero,
 * RuneTDisplayTime becomes 10 and this object is destroyed. OnDropped performs no action.
 */
using UnityEngine;

public class RuneT : MonoBehaviour, IPickupable {
    public void OnPickup()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeT += 1;
        }

        if (GameVariables.runeT > 0)
        {
            GameVariables.RuneTDisplayTime = 10f;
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
