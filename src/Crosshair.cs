using UnityEngine;

public class Crosshair : MonoBehaviour
{

    /// <summary>
    /// Draws a crosshair texture centred on the screen, sized from the screen width at start.
    /// </summary>
    Rect crosshairRect;
    Texture crosshairTexture;

    void Start()
    {
        // Find a good size for our crosshair
        float size = Screen.width * 0.3f;
        // Find the crosshair texture by its path and name in the Resources folder

        crosshairTexture = Resources.Load("Textures/Crosshair4") as Texture;

        // Create the rectangle centered on the screen
        crosshairRect = new Rect(Screen.width / 2 - size / 2, Screen.height / 2 - size / 2, size, size);
    }

    void OnGUI()
    {
        GUI.DrawTexture(crosshairRect, crosshairTexture);
    }
}
