using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class RoomManager : MonoBehaviour {
	[Tooltip("Should be sorted by first level to last")]
	public string[] roomNames;
	public int currentLevel;
    public static RoomManager _instance;
    public static RoomHandler _currentRoom;
    bool FirstTime = true;
	// Use this for initialization
	void Start () {
        _instance = this;
        LoadMenu();
	}

    public void LoadMenu()
    {
        SceneManager.LoadScene("Menu", LoadSceneMode.Additive);
    }
    public static void StartGame()
    {
        if (_instance)
        {
            _instance.StartCoroutine(_instance.StartGameEnumerator());
        }
    }
    IEnumerator StartGameEnumerator()
    {
        LoadRoom();
        SceneManager.UnloadScene("Menu");
        yield return new WaitForEndOfFrame();
    }
	public void LoadRoom()
	{
        // The UI scene is loaded additively only with the first room.
        if(FirstTime)
        {
            SceneManager.LoadScene("UIScene", LoadSceneMode.Additive);
        }
        // When the active scene is the current room, it is unloaded and the next index is loaded;
        // the final room stays.
        if (SceneManager.GetActiveScene().name == roomNames[currentLevel])
        {
            if (currentLevel == roomNames.Length - 1) { return; }
            SceneManager.UnloadScene(roomNames[currentLevel]);
            currentLevel++;
        }
        // Past the last room the index is stepped back and nothing loads, so the final room stays.
        if (currentLevel > roomNames.Length-1)
        {
            currentLevel--;
            return;
        }
        AsyncOperation async = SceneManager.LoadSceneAsync(roomNames[currentLevel], LoadSceneMode.Additive);
        // Sets the active scene once the async load completes; the next call's name check
        // relies on this.
        string room = roomNames[currentLevel];
        async.completed += operation => SceneManager.SetActiveScene(SceneManager.GetSceneByName(room));
        FirstTime = false;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
