/*
 * Blends two colors by converting both to HSB, interpolating there, and converting back.
 */
using UnityEngine;

public class Colorx
{
    public static Color Slerp(Color a, Color b, float t)
    {
        return HSBColor.Lerp(HSBColor.FromColor(a), HSBColor.FromColor(b), t).ToColor();
    }
}
