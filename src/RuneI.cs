using UnityEngine;

/// <summary>
/// Picking this rune up shows its icon for 10 seconds and removes it from the scene.
/// </summary>
public class RuneI : MonoBehaviour, IPickupable {
    public void OnPickup()
    {
        // GrabAndDrop calls OnPickup in the same frame as the click, so the count goes up on that
        // click.
        if (Input.GetMouseButtonDown(0))
        {
            GameVariables.runeI += 1;
        }

        if (GameVariables.runeI > 0)
        {
            GameVariables.RuneIDisplayTime = 10f;
            Destroy(gameObject);
        }
    }

    public void OnDropped()
    {
        
    }
}
