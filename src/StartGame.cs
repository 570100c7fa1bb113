/*
 * A public method that only calls the static RoomManager.StartGame.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
    public void StartTheGame()
    {
        RoomManager.StartGame();
    }
}
