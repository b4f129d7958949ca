using LanbeVio.Config.Output;
using LanbeVio.Logics;
using System;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Percent-format filtered TextBox. Sperrt nichts-numerische Eingaben.
/// Zeigt Prozentzeichen, wenn eingestellt.
/// Limitiert die Eingabe auf Zahlenwerte, die zwischen [0.00…100.00] liegen.
/// </summary>

public class SydanixPercentTextBox : SydanixNumberTextBox
{
    #region Construction and Destruction
    /// <summary>
    /// Limited to 0 to 100 with two decimals; values outside are clamped when the text changes
    /// outside edit mode.
    /// </summary>
    public SydanixPercentTextBox()
    {
        DecimalDigits = 2;
        MinValue = 0;
        MaxValue = 100;
        BackColor = TbFormat.PercentColor;
    }

    #endregion

    protected override string FormatValue(decimal value, int digits)
    {
        // The digits argument is not passed, so the configured format sets the decimals.
        string formattedValue = ConvertUtils.DecimalToString(value, Nfp); // prozentanteil ist float wert
        return TbFormat.ShowPercentSymbol ? $"{formattedValue}%" : formattedValue;
    }

    /// <summary>
    /// A trailing percent sign is removed before parsing, so "12,5%" is read as 12.5.
    /// </summary>
    protected override decimal ParseValue(string text, out bool success)
    {
        string cleanText = text?.Trim() ?? "";

        // Remove a trailing percent symbol
        if (cleanText.EndsWith('%'))
        {
            cleanText = cleanText[..^1].Trim();
        }

        return base.ParseValue(cleanText, out success);
    }
}
