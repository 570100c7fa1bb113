/*
 * Fades an in-game menu panel in and out by animating a CanvasGroup's alpha in a coroutine. Escape
 * toggles the menu and Resume closes it. MenuOpen holds the target state, and each toggle stops
 * any running fade before starting one toward that state. The other buttons load the Main scene or
 * quit the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class IngameMenuHandler : MonoBehaviour {

    [SerializeField]
    GameObject _IngameMenuPanel;

    [SerializeField]
    CanvasGroup _IngameMenuCanvasGrp;

    [SerializeField]
    Button _Resume;

    [SerializeField]
    Button _BackToMenu;

    [SerializeField]
    Button _ExitGame;

    /// <summary>
    /// Target of the fade, not whether the panel is visible yet.
    /// </summary>
    bool MenuOpen = false;

	// Use this for initialization
	void Start () {
        _Resume.onClick.AddListener(() => {
            MenuOpen = false;
            StopAllCoroutines();
            StartCoroutine(OpenCloseMenu(_IngameMenuCanvasGrp, MenuOpen,4));
        });
        _BackToMenu.onClick.AddListener(() => {
            SceneManager.LoadScene("Main");
        });
        _ExitGame.onClick.AddListener(() => {
            Application.Quit();
        });
	}
	
	// Update is called once per frame
	void Update () {
        // Each Escape press stops the running fade and starts a new one from the current alpha.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(MenuOpen)
            {
                MenuOpen = false;
            }
            else
            {
                MenuOpen = true;
            }
            StopAllCoroutines();
            StartCoroutine(OpenCloseMenu(_IngameMenuCanvasGrp, MenuOpen, 4));

        }
	}

    IEnumerator OpenCloseMenu(CanvasGroup _grp, bool open, float speed = 4)
    {
        _IngameMenuPanel.SetActive(true);
        if(!open)
        {
            // Negating speed lets one loop serve both directions.
            speed = -speed;
        }

        while(true)
        {
            // Frame-rate independent: at speed 4 a full fade from 0 to 1 takes about a quarter
            // second.
            _grp.alpha += speed * Time.deltaTime;

            if (open)
            {
                if (_grp.alpha >= 1)
                    break;
            }
            else
            {
                if (_grp.alpha <= 0)
                    break;
            }

            yield return new WaitForEndOfFrame();
        }

    }
}
