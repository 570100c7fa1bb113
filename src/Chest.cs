using UnityEngine;

public class Chest : MonoBehaviour {
    public Animator anim;
    public GameObject localKey;
    public AudioSource _source;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shows the chest's own key, plays the open animation and the sound together.
    /// </summary>
    public void Unlock()
    {
        localKey.SetActive(true);
        anim.SetTrigger("OpenChest");
        _source.Play();
    }
}
