/*
 * Update counts RuneUDisplayTime down by frame time, and OnGUI draws the loaded icon only while it
 * is above zero. A timer of 10 shows it for about ten seconds.
 */
using UnityEngine;


public class ShowPickupRuneU : MonoBehaviour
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

        if (GameVariables.RuneUDisplayTime > 0)
        {
            GameVariables.RuneUDisplayTime -= Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (GameVariables.RuneUDisplayTime > 0f)
        {
            GUI.DrawTexture(rect, texture);
        }
    }
}
