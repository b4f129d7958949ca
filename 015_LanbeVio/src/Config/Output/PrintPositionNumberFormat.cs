/*
 * Stores the text printed after the number of each position level, from Hg down to the
 * Grundposition. It supports copying, a legacy single-separator setter and field-by-field
 * comparison.
 */
using System;

namespace LanbeVio.Config.Output;

[Serializable]
public class PrintPositionNumberFormat
{
    /// <summary>
    /// The defaults put a dot after the first three levels and nothing after the deeper ones.
    /// </summary>
    public string AfterHg = ".";
    public string AfterOg = ".";
    public string AfterLg = ".";
    public string AfterUlg = "";
    public string AfterUUlg = "";
    public string AfterUuUlg = "";
    public string AfterUuuUlg = "";
    public string AfterGrundposition = "";

    public PrintPositionNumberFormat()
    {
    }

    public PrintPositionNumberFormat(PrintPositionNumberFormat source)
    {
        AfterHg = source.AfterHg;
        AfterOg = source.AfterOg;
        AfterLg = source.AfterLg;
        AfterUlg = source.AfterUlg;
        AfterUUlg = source.AfterUUlg;
        AfterUuUlg = source.AfterUuUlg;
        AfterUuuUlg = source.AfterUuuUlg;
        AfterGrundposition = source.AfterGrundposition;
    }

    public void ApplyLegacySeparator(string? separator)
    {
        // Only Ulg and Grundposition take the legacy value, and null becomes an empty string. So
        // ApplyLegacySeparator(null) leaves both empty and the other levels as they were.
        AfterUlg = separator ?? "";
        AfterGrundposition = separator ?? "";
    }

    public bool IsEqual(PrintPositionNumberFormat? format)
    {
        // A null format counts as unequal.
        return format != null &&
               AfterHg == format.AfterHg &&
               AfterOg == format.AfterOg &&
               AfterLg == format.AfterLg &&
               AfterUlg == format.AfterUlg &&
               AfterUUlg == format.AfterUUlg &&
               AfterUuUlg == format.AfterUuUlg &&
               AfterUuuUlg == format.AfterUuuUlg &&
               AfterGrundposition == format.AfterGrundposition;
    }
}
