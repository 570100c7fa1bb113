/*
 * Update subtracts frame time from RuneLDisplayTime, and OnGUI draws the loaded icon while that
 * value is above zero. A value of 10 keeps it visible for about ten seconds.
 */
using UnityEngine;


public class ShowPickupRuneL : MonoBehaviour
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
        if (GameVariables.RuneLDisplayTime > 0)
        {
            GameVariables.RuneLDisplayTime -= Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (GameVariables.RuneLDisplayTime > 0f)
        {
            GUI.DrawTexture(rect, texture);
        }
    }
}
