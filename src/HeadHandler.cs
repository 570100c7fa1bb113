using UnityEngine;

/// <summary>
/// Holds sound clip lists set in the inspector; it has no logic of its own.
/// </summary>
public class HeadHandler : MonoBehaviour {

    [SerializeField]
    public AudioClip[] PotatoEvent;
    [SerializeField]
    public AudioClip[] RuneEvent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
