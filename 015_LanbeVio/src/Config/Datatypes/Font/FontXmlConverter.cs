using System.Drawing;
using System.Globalization;
using System.Threading;

namespace LanbeVio.Config.Datatypes.Font;

/// <summary>
/// This class/code extends the default Font Serializable type with
/// new functionality to convert between Font objects to String
/// and back to Font.
/// </summary>
public static class FontXmlConverter
{
    public static string? ConvertToString(System.Drawing.Font? font)
    {
        try
        {
            if (font != null)
            {
                FontConverter fontConverter = new();
                string? resultString = fontConverter.ConvertToString(font);
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Replaces the culture's list separator with ';' so that the stored string does
                // not depend on the culture.
                return resultString?.Replace(culture.TextInfo.ListSeparator, ";");
            }

            return null;
        }
        catch
        {
        }

        // Returns null both for a null font and for a failed conversion.
        return null;
    }


    /// <summary>
    /// The returned Font object identical to the one converted to the string with exceptions.
    /// Exceptions: 
    ///   Controls may have subpropery values (ex: Font::Name, Font::Bold, etc.) which are 
    ///   not enumarated or described here when taking advantage of the conversion.
    ///   
    ///   If the Font::Unit was GraphicsUnit.World, it is now GraphicsUnit.Millimeter
    ///
    /// If the string cannot be converted to a Font, the base font ("Arial", 10) is returned
    /// </summary>
    public static System.Drawing.Font ConvertToFont(string fontString)
    {
        try
        {
            FontConverter fc = new();
            string[] val = fontString.Split(';');
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Puts back the separator of the current culture, which FontConverter expects.
            fontString = fontString.Replace(";", culture.TextInfo.ListSeparator);
            if (val.Length > 1)
            {
                string numberSeperator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // The size was possibly written under another culture; both ',' and '.' are turned
                // into the local decimal separator. Example: "10.5pt" becomes "10,5pt" under a
                // German culture.
                val[1] = val[1].Replace(",", numberSeperator);
                val[1] = val[1].Replace(".", numberSeperator);
                fontString = string.Join(culture.TextInfo.ListSeparator, val);
            }
            return (System.Drawing.Font)fc.ConvertFromString(fontString)!;
        }
        catch
        {
        }

        // Any failed parse falls back to Arial 10, so a damaged setting never throws here.
        return new System.Drawing.Font("Arial", 10);
    }
}
