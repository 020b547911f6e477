using UnityEngine;

/// <summary>
/// A colour as hue, saturation, brightness and alpha, each from 0 to 1.
/// </summary>
public struct HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public HSBColor(float h, float s, float b, float a)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public static HSBColor FromColor(Color color)
    {
        float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
        float min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
        float range = max - min;

        float hue = 0f;
        if (range > 0f)
        {
            if (max == color.r)
            {
                hue = (color.g - color.b) / range;
            }
            else if (max == color.g)
            {
                hue = (color.b - color.r) / range + 2f;
            }
            else
            {
                hue = (color.r - color.g) / range + 4f;
            }
            hue = Mathf.Repeat(hue / 6f, 1f);
        }

        return new HSBColor(hue, max > 0f ? range / max : 0f, max, color.a);
    }

    public Color ToColor()
    {
        float sector = Mathf.Repeat(h, 1f) * 6f;
        int i = Mathf.FloorToInt(sector) % 6;
        float f = sector - Mathf.FloorToInt(sector);
        float p = b * (1f - s);
        float q = b * (1f - s * f);
        float t = b * (1f - s * (1f - f));

        switch (i)
        {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            default: return new Color(b, p, q, a);
        }
    }

    /// <summary>
    /// Hue goes the shorter way round the colour wheel; a grey end takes the other end's hue.
    /// </summary>
    public static HSBColor Lerp(HSBColor from, HSBColor to, float t)
    {
        float fromH = from.s == 0f ? to.h : from.h;
        float toH = to.s == 0f ? fromH : to.h;

        if (toH - fromH > 0.5f)
        {
            fromH += 1f;
        }
        else if (fromH - toH > 0.5f)
        {
            toH += 1f;
        }

        return new HSBColor(
            Mathf.Repeat(Mathf.Lerp(fromH, toH, t), 1f),
            Mathf.Lerp(from.s, to.s, t),
            Mathf.Lerp(from.b, to.b, t),
            Mathf.Lerp(from.a, to.a, t));
    }
}
