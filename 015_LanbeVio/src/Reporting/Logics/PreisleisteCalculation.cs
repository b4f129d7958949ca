using System;
using System.Drawing;
using System.Text;
using LanbeVio.Logics;

namespace LanbeVio.Reporting.Logics;

  /// <summary>
  /// Calculates dotted filler lines for printing
  /// </summary>
  public static class PreisleisteCalculation
  {

    /// <summary>
    /// Scales font size to a dot-part length, for example a size of 10 gives 200.
    /// </summary>
    const int FontMultiplier = 20;
    public static int GetDotPartLength(Font font)
    {
      return (int)Math.Ceiling(font.Size * FontMultiplier);
    }

    /// <summary>
    /// Generates a string of a certain length with the specified font.
    /// </summary>
    /// <param name="template"> the repeating sequence</param>
    /// <param name="lineLength">length of the line</param>
    /// <param name="font">font the sting should be in if printed</param>
    public static string GetStringLine(string template, float lineLength, Font font)
    {
      StringBuilder preStr = new();

      // An empty or null template falls back to a single dot so the loop always has a character to
      // add.
      if (string.IsNullOrEmpty(template)) template = ".";
      var size = new Size();
      int i = template.Length - 1;
      // Characters are prepended from the end of the template. Once index 0 is reached, the first
      // character is repeated until the measured width reaches lineLength. The loop runs at least
      // once, so the result always has one character, even for zero or negative lengths, and its
      // width may go past lineLength.
      do
      {
        preStr.Insert(0, template[i]);
        size = PrintUtils.GetStringSize(preStr.ToString(), font, GraphicsUnit.Millimeter,12, 4);
        if (i > 0) i--;
      }
      while (size.Width < lineLength);

      return preStr.ToString();
    }

  }
