/*
 * Converts between Unity colors and hex RGB values. A hex string is parsed to a uint and split
 * byte by byte into blue, green and red, each scaled to 0..1, and the reverse packs the channels
 * back into six hex digits.
 */
using System;
using UnityEngine;
public static class ColorManage
{
    public static Color GetColor(string hexVal)
    {
        // Input must be bare hex digits, since a prefix such as "#" makes uint.Parse throw.
        uint hex = uint.Parse(hexVal, System.Globalization.NumberStyles.HexNumber);
        return GetColor(hex);
    }

    public static Color GetColor(uint hexVal)
    {   
        // The lowest byte is blue. For example, 0xFF8000 gives red 1, green 128/255 and blue 0.
        // Bits above the third byte are ignored.
        float val = (float)(hexVal & 0xFF);
        float blue = val / 255.0f;
        hexVal >>= 8;

        val = (float)(hexVal & 0xFF);
        float green = val / 255.0f;
        hexVal >>= 8;

        val = (float)(hexVal & 0xFF);
        float red = val / 255.0f;
        return new Color(red, green, blue);
    }

    public static string GetColorHexVal(Color c)
    {
        // Channels are truncated, not rounded, and alpha is dropped.
        uint val = (uint)(c.r*255.0f)&0xFF;
        val <<= 8;
        val += (uint)(c.g*255.0f)&0xFF;
        val <<= 8;
        val += (uint)(c.b*255.0f)&0xFF;

        return String.Format("{0:X6}",val);
    }
}
