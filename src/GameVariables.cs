/*
 * Static values shared by the rune scripts. Picked-up Rune components go into _runes, the letter
 * runes raise their counter and set a display time of 10, and the pickup icons count those times
 * down.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameVariables {
    public static List<Rune> _runes = new List<Rune>();

    public static int runeA = 0;
    public static int runeI = 0;
    public static int runeL = 0;
    public static int runeR = 0;
    public static int runeT = 0;
    public static int runeU = 0;

    public static float RuneADisplayTime = 0f;
    public static float RuneIDisplayTime = 0f;
    public static float RuneLDisplayTime= 0f;
    public static float RuneRDisplayTime = 0f;
    public static float RuneTDisplayTime = 0f;
    public static float RuneUDisplayTime = 0f;
}
