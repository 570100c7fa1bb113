/*
 * Contract for objects the player can pick up and later drop.
 */
using UnityEngine;

public interface IPickupable
{
    void OnPickup();
    void OnDropped();

}
