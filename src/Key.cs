/*
 * When dropped with the cursor over a Chest-tagged collider within 10 units on _mask, the key
 * unlocks its assigned chest and hides itself.
 */
using UnityEngine;

public class Key : MonoBehaviour, IPickupable {

    public Chest _chest;
    public LayerMask _mask;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnPickup()
    {

    }

    public void OnDropped()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 10, _mask))
        {
            if (hit.collider.CompareTag("Chest"))
            {
                // Unlocks the _chest field, not the chest that was hit.
                _chest.Unlock();
                this.gameObject.SetActive(false);
            }
        }
    }
}
