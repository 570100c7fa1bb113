using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests : SceneTest
{
    static string[] Loaded()
    {
        return Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();
    }

    [Fact]
    public void MainLoadsTheMenuThenStartMovesThroughTheRooms()
    {
        SceneManager.LoadScene("Main");
        RoomManager manager = Add<RoomManager>("RoomManager");
        manager.roomNames = new[] { "Room1", "Room2" };
        Step();
        Assert.Equal(new[] { "Main", "Menu" }, Loaded());

        Button start = Add<Button>("Start");
        start.onClick.AddListener(start.gameObject.AddComponent<StartGame>().StartTheGame);
        start.onClick.Invoke();
        Step();
        Assert.Equal(new[] { "Main", "UIScene", "Room1" }, Loaded());
        Assert.Equal("Room1", SceneManager.GetActiveScene().name);

        manager.LoadRoom();
        Assert.Equal(new[] { "Main", "UIScene", "Room2" }, Loaded());
        Assert.Equal("Room2", SceneManager.GetActiveScene().name);
    }
}
