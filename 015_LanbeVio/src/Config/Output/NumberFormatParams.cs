using System;
using System.Xml.Serialization;

namespace LanbeVio.Config.Output;

/// <summary>
///     Number formatting parameters
/// </summary>
[Serializable]
public class NumberFormatParams
{
    /// <summary>
    /// </summary>
    public string GroupSeparator;

    /// <summary>
    /// </summary>
    public string DecimalSeparator;

    /// <summary>
    /// </summary>
    public int DecimalDigits;

    /// <summary>
    ///     Replaces the Menge by &quot;-&quot; when Menge is exactly &quot;1.00&quot;
    /// </summary>
    public bool GlatteSummeAuslassungsstrich;

    /// <summary>
    /// </summary>
    public NumberFormatParams ()
    {
        // A non-breaking space keeps the thousands groups of one number from being split across
        // lines.
        GroupSeparator = "\u00A0";
        DecimalSeparator = ",";
        DecimalDigits = 2;
        GlatteSummeAuslassungsstrich = false;
    }

    /// <summary>
    ///     Copy constructor
    /// </summary>
    public NumberFormatParams (NumberFormatParams nfp)
    {
        GroupSeparator = nfp.GroupSeparator;
        DecimalSeparator = nfp.DecimalSeparator;
        DecimalDigits = nfp.DecimalDigits;
        GlatteSummeAuslassungsstrich = nfp.GlatteSummeAuslassungsstrich;
    }

    /// <summary>
    ///     Return default "mengeneinheitiges" format numbering
    /// </summary>
    /// <returns></returns>
    public static NumberFormatParams DefaultMengenParams ()
    {
        // Same values as the parameterless constructor; the non-breaking space is the group
        // separator for quantities.
        return new NumberFormatParams
        {
                GroupSeparator = "\u00A0",
                DecimalSeparator = ",",
                DecimalDigits = 2
        };
    }

    /// <summary>
    ///     Return default "preisiges" format numbering
    /// </summary>
    /// <returns></returns>
    public static NumberFormatParams DefaultPreiseParams ()
    {
        // Prices group with a dot, while quantities use a non-breaking space.
        return new NumberFormatParams
        {
                GroupSeparator = ".",
                DecimalSeparator = ",",
                DecimalDigits = 2
        };
    }

    /// <summary>
    ///     Return default internal logic number formatting
    /// </summary>
    /// <returns></returns>
    public static NumberFormatParams DefaultInternalFormatParams ()
    {
        // An empty group separator and a dot decimal give text that parses the same under any
        // culture.
        return new NumberFormatParams
        {
                GroupSeparator = string.Empty,
                DecimalSeparator = ".",
                DecimalDigits = 2
        };
    }

    /// <summary>
    ///     Returns parameters for exchange files
    /// </summary>
    /// <returns></returns>
    public static NumberFormatParams DefaultNoSeparatorExportParams ()
    {
        // No decimal separator, with four digits: the decimal point is implied, so the reader must
        // know the count of digits.
        return new NumberFormatParams
        {
                GroupSeparator = string.Empty,
                DecimalSeparator = string.Empty,
                DecimalDigits = 4
        };
    }

    /// <summary>
    ///     Returns parameters for exchange files
    /// </summary>
    /// <returns></returns>
    public static NumberFormatParams DefaultMbParams ()
    {
        return new NumberFormatParams
        {
                GroupSeparator = string.Empty,
                DecimalSeparator = ".",
                DecimalDigits = 3
        };
    }

    /// <summary>
    /// Compares each field by value; a null argument throws.
    /// </summary>
    public bool IsEqual (NumberFormatParams nfp)
    {
        return GroupSeparator == nfp.GroupSeparator &&
               DecimalSeparator == nfp.DecimalSeparator &&
               DecimalDigits == nfp.DecimalDigits &&
               GlatteSummeAuslassungsstrich == nfp.GlatteSummeAuslassungsstrich;
    }
}
