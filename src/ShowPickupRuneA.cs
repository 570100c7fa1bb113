/*
 * Subtracts frame time from RuneADisplayTime in Update, and OnGUI draws the loaded texture while
 * the value stays above zero. A value of 10 shows it for about ten seconds.
 */
using UnityEngine;


public class ShowPickupRuneA : MonoBehaviour
{
    Rect rect;
    Texture texture;

    void Start()
    {

        float size = Screen.width * 0.072f;

        // On 1920x1080, size is 138.24, x is 192 - 69.12 = 122.88 and y is 972.
        rect = new Rect(Screen.width / 10 - size / 2, Screen.height * 0.9f, size, size);

        texture = Resources.Load("Textures/Cat") as Texture;

    }

    void Update()
    {
        if (GameVariables.RuneADisplayTime > 0)
        {
            GameVariables.RuneADisplayTime -= Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (GameVariables.RuneADisplayTime > 0f)
        {
            GUI.DrawTexture(rect, texture);
        }
    }


}
