using System.Globalization;
using UnityEngine;

namespace Framework
{
    public class ColorTranslateTool
    {
        /// <summary>
        /// "RRGGBBAA" to a colour; "FFF66080" is (1, 0.965, 0.376, 0.502).
        /// </summary>
        public static Color HexToColor(string hex)
        {
            float r = Channel(hex, 0);
            float g = Channel(hex, 2);
            float b = Channel(hex, 4);
            float a = Channel(hex, 6);
            return new Color(r, g, b, a);
        }

        private static float Channel(string hex, int index)
        {
            return byte.Parse(hex.Substring(index, 2), NumberStyles.HexNumber) / 255f;
        }
    }
}
