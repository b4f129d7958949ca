using LanbeVio.Config.Output;
using System;
using System.Windows.Forms;
using LanbeVio.Logics;

namespace LanbeVio.UiControls;

/// <summary>
/// Price-format filtered TextBox. Sperrt nichts-numeriche Eingaben.
/// Speichert und zeigt Zahlenwerte mit TextBoxFormatParams.PreisColor.
/// Zeigt Währungszeichen im Nicht-Edit-Modus, wenn gesetzt.
/// </summary>
public class SydanixPriceTextBox : SydanixNumberTextBox
{
    #region Construction and Destruction
    /// <summary>
    /// Prices use two decimals, right aligned, and their own number format.
    /// </summary>
    public SydanixPriceTextBox()
    {
        DecimalDigits = 2;
        TextAlign = HorizontalAlignment.Right;

        var formatParams = Globals.TbFormat ?? TextBoxFormatParams.DefaultColoredParams();
        BackColor = formatParams.PreisColor;
    }
    #endregion

    protected override NumberFormatParams Nfp => Globals.NfpPreise ?? NumberFormatParams.DefaultPreiseParams();

    protected override decimal ParseValue(string text, out bool success)
    {
        string cleanText = text?.Trim() ?? "";

        // Remove currency symbol if present at end
        if (TbFormat.ShowCurrencySymbol && string.IsNullOrEmpty(TbFormat.CurrencySymbolPreis) == false &&
            cleanText.EndsWith(TbFormat.CurrencySymbolPreis))
        {
            // Removes a trailing currency symbol so the formatted text can be read back.
            cleanText = cleanText[..^TbFormat.CurrencySymbolPreis.Length].Trim();
        }

        // Removes the dash for a whole sum, so "12,—" is read as 12.
        cleanText = cleanText.Replace("—", "");
        // Use base class to parse numeric value
        return base.ParseValue(cleanText, out success);
    }
    protected override string FormatValue(decimal value, int digits)
    {
        string formattedValue;
        // With the dash option, whole amounts such as 12.00 show as "12,—"; differences below
        // 0.0001 count as whole.
        if (Nfp.GlatteSummeAuslassungsstrich &&
            Math.Abs(value - Math.Truncate(value)) < 0.0001m)
        {
            formattedValue = ConvertUtils.DecimalToString(Math.Truncate(value), Nfp, 0) + Nfp.DecimalSeparator + "—";
        }
        else
        {
            formattedValue = ConvertUtils.DecimalToString(value, Nfp, digits);
        }

        // Append currency symbol in non-edit mode
        if (TbFormat.ShowCurrencySymbol && string.IsNullOrEmpty(TbFormat.CurrencySymbolPreis) == false)
        {
            // The currency symbol follows the number after one space, for example "12,50 €".
            return $"{formattedValue} " + TbFormat.CurrencySymbolPreis;
        }

        return formattedValue;
    }
}
