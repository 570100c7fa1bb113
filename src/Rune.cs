using UnityEngine;

/// <summary>
/// A placeable rune that reports a drop on a Slot to its ritual objective and reacts to the result
/// of the solve attempt.
/// </summary>
public class Rune : MonoBehaviour, IPickupable {

    public char _char;

    public RuneRitualObjective _runerit;

    public bool isPlaced = false;

    public LayerMask _mask;

    void Start()
    {
        // _runerit must be assigned, otherwise Start throws and the rune never hears about solve
        // attempts.
        _runerit._TrySolveCallback += OnSolvingCallback;
    }

    public void OnPickup()
    {
        if(!GameVariables._runes.Contains(this)) GameVariables._runes.Add(this);
    }

    public void OnDropped()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // The slot test casts the view ray up to 10 units against _mask, so slots must be on a
        // masked layer and tagged "Slot".
        if(Physics.Raycast(ray, out hit, 10f, _mask))
        {
            if(hit.collider.CompareTag("Slot"))
            {
                Debug.Log("Found slot");
                isPlaced = true;
                gameObject.SetActive(false);
                _runerit.PlaceRune(this, GetComponent<Renderer>().material, hit.collider.gameObject);
            }
            else
            {
                Debug.Log(hit.collider.gameObject.name);
            }
        }
    }

    public void OnSolvingCallback(bool success)
    {
        // On success a placed rune is destroyed. On failure, or if it was never placed, it is
        // re-enabled, no longer placed, so it can be tried again.
        if(success && isPlaced) { Destroy(gameObject); }
        else { isPlaced = false; gameObject.SetActive(true); }
    }
}
