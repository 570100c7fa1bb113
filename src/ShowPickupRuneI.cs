/*
 * Subtracts frame time from RuneIDisplayTime in Update, and OnGUI draws the loaded texture while
 * the value stays positive. Setting it to 10 shows the icon for about ten seconds.
 */
using UnityEngine;


public class ShowPickupRuneI : MonoBehaviour
{

    Rect rect;
    Texture texture;

    void Start()
    {

        float size = Screen.width * 0.072f;

        // Screen.width / 6 is integer division. On 1920x1080, x is 320 - 69.12 = 250.88 and y is
        // 972.
        rect = new Rect(Screen.width / 6 - size / 2, Screen.height * 0.9f, size, size);

        texture = Resources.Load("Textures/Cat2") as Texture;

    }

    void Update()
    {

        if (GameVariables.RuneIDisplayTime > 0)
        {
            GameVariables.RuneIDisplayTime -= Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (GameVariables.RuneIDisplayTime > 0f)
        {
            GUI.DrawTexture(rect, texture);
        }
    }
}
