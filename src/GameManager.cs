using UnityEngine;

/// <summary>
/// Empty scene component; it holds no state and runs no logic each frame.
/// </summary>
public class GameManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
