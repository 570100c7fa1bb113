using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests : SceneTest
{
    /// <summary>
    /// Names in load order, so the assertions also check the order in which scenes were added.
    /// </summary>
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
        // The click swaps Menu out for UIScene and the first room, and that room becomes active
        // while Main stays loaded.
        Assert.Equal(new[] { "Main", "UIScene", "Room1" }, Loaded());
        Assert.Equal("Room1", SceneManager.GetActiveScene().name);

        manager.LoadRoom();
        Step();
        Assert.Equal(new[] { "Main", "UIScene", "Room2" }, Loaded());
        Assert.Equal("Room2", SceneManager.GetActiveScene().name);
        // The final room stays.
        manager.LoadRoom();
        Step();
        Assert.Equal(new[] { "Main", "UIScene", "Room2" }, Loaded());
    }

    [Fact]
    public void EscapeFadesTheInGameMenuAndItsButtonsWork()
    {
        SceneManager.LoadScene("Main");
        SceneManager.LoadScene("Room1", LoadSceneMode.Additive);
        GameObject panel = new GameObject("Panel");
        panel.SetActive(false);
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        group.alpha = 0;
        IngameMenuHandler menu = Add<IngameMenuHandler>("IngameMenu");
        Button resume = Add<Button>("Resume"), back = Add<Button>("BackToMenu"), exit = Add<Button>("Exit");
        Host.SetField(menu, "_IngameMenuPanel", panel);
        Host.SetField(menu, "_IngameMenuCanvasGrp", group);
        Host.SetField(menu, "_Resume", resume);
        Host.SetField(menu, "_BackToMenu", back);
        Host.SetField(menu, "_ExitGame", exit);
        Step();

        // 4 a second at 64 frames a second: a sixteenth a frame, and one more at the first frame's end
        Input.PressKey(KeyCode.Escape);
        Step(14);
        Assert.True(panel.activeSelf);
        // Fourteen steps plus the extra sixteenth give fifteen sixteenths, 0.9375, so the next
        // step reaches 1.
        Assert.InRange(group.alpha, 0.9f, 0.99f);
        Step();
        Assert.Equal(1f, group.alpha);
        Input.PressKey(KeyCode.Escape);
        // Fading out takes sixteen sixteenths; fifteen steps plus the extra one at the press
        // frame's end bring it to 0.
        Step(15);
        Assert.Equal(0f, group.alpha);
        // Escape again while it still fades in: the newer fade takes over.
        Input.PressKey(KeyCode.Escape);
        Step(2);
        Input.PressKey(KeyCode.Escape);
        Step(15);
        // The second press comes two steps into the fade-in, about three sixteenths up, and
        // fifteen steps are enough to bring that back to 0.
        Assert.Equal(0f, group.alpha);

        Input.PressKey(KeyCode.Escape);
        Step(15);
        resume.onClick.Invoke();
        Step(15);
        Assert.Equal(0f, group.alpha);
        back.onClick.Invoke();
        // No Step comes between the click and this check: going back has already unloaded the
        // room, leaving only Main.
        Assert.Equal(new[] { "Main" }, Loaded());
        Assert.False(Application.quitRequested);
        exit.onClick.Invoke();
        Assert.True(Application.quitRequested);
    }
}
