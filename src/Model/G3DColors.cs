/*
 * Maps between a fixed palette of twelve color names, their opaque ARGB hex strings and WPF Color
 * values. Hex strings missing from the table map to Black.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GeometryViz3D.Model
{
  public class G3DColors
  {
    // supported colors
    public static string[] Colors 
    { 
      get { return m_colors; } 
    }

    // get the supported color name that matched the hex value
    public static string GetColorName(string hexValue)
    {
      // The lookup uses the dictionary's default exact comparer, so "#ff0000ff" in lowercase does
      // not match and falls back to Black.
      if (m_colorTable.ContainsKey(hexValue))
        return m_colorTable[hexValue];
      return "Black";
    }

    public static Color GetColor(string colorName)
    {
      Color color = System.Windows.Media.Colors.Black;
      if (!string.IsNullOrEmpty(colorName))
      {
        // ColorConverter accepts any WPF color name or hex form, not only the palette, and throws
        // on a string it cannot parse.
        color = (Color)ColorConverter.ConvertFromString(colorName);
      }
      return color;
    }

    /// <summary>
    /// Each name here is also a value in m_colorTable, so a palette color survives a round trip
    /// through hex.
    /// </summary>
    static string[] m_colors = { 
        "Black", "Blue", "Brown", "Cyan", "Gray", "Green", "Magenta", "Orange", 
        "Pink", "Purple", "Red", "Yellow" 
      };

    static Dictionary<String, String> m_colorTable = new Dictionary<string, string>() {
            {"#FF000000", "Black"}, {"#FF0000FF", "Blue"}, {"#FFA52A2A", "Brown"},
            {"#FF00FFFF", "Cyan"}, {"#FF808080", "Gray"}, {"#FF008000", "Green"}, 
            {"#FFFF00FF", "Magenta"}, {"#FFFFA500", "Orange"}, {"#FFFFC0CB", "Pink"}, 
            {"#FF800080", "Purple"}, {"#FFFF0000", "Red"}, {"#FFFFFF00", "Yellow"} 
    };
  }
}
