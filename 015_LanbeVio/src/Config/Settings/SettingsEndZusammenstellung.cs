/*
 * Holds the print options for the closing summary: which sum, discount, tax and Skonto lines
 * appear, which group and cost-group levels are printed, and the background colour of each level.
 * Each colour is stored as an HTML colour string field. A matching Color property marked XmlIgnore
 * converts between that string and System.Drawing.Color on every get and set. The parameterless
 * constructor applies defaults, the copy constructor transfers every option, and IsEqual compares
 * them all.
 */
using System.Xml.Serialization;
using System.Drawing;

namespace LanbeVio.Config.Settings;

[System.Serializable]
public class SettingsEndZusammenstellung
{
    /// <summary>
    /// Summe bei den Ausdrucken an der Schlussstelle ausgeben
    /// </summary>
    public bool PrintEndSumme;

    /// <summary>
    /// Summenzusammenstellung vor den OP-Texten
    /// </summary>
    public bool PrintEndZusammenstellung;

    /// <summary>
    /// Nachlass in der Endzusammenstellung ausgeben
    /// </summary>
    public bool PrintEndNachlass;

    /// <summary>
    /// MwSt in der Endzusammenstellung ausgeben
    /// </summary>
    public bool PrintTax;

    /// <summary>
    /// Skonto in der Endzusammenstellung ausgeben
    /// </summary>
    public bool PrintSkonto;

    /// <summary>
    /// Skonto in der Endzusammenstellung wird von Netto berechnet
    /// </summary>
    public bool PrintSkontoVonNetto;

    /// <summary>
    /// Seitenumbruch nach der Endzusammenstellung
    /// </summary>
    public bool PageBreakEndZusammenstellung;

    public bool PrintAllVarianten;

    /// <summary>
    /// Serialized form of BgColorHg; null means no colour and reads back as Color.Empty.
    /// </summary>
    public string BgColorHgString;

    /// <summary>
    /// XmlIgnore keeps the Color out of XML, so only the string field is written.
    /// </summary>
    [XmlIgnore]
    public Color BgColorHg {
        get => BgColorHgString != null ? ColorTranslator.FromHtml(BgColorHgString) : Color.Empty;
        // A colour whose ARGB value is 0, which covers Color.Empty and fully transparent black, is
        // stored as null. ToHtml writes named colours by name and all others as #RRGGBB, so the
        // alpha channel is not kept.
        set => BgColorHgString = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorOgString;

    [XmlIgnore]
    public Color BgColorOg {
        get => BgColorOgString != null ? ColorTranslator.FromHtml(BgColorOgString) : Color.Empty;
        set => BgColorOgString = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorLgString;

    [XmlIgnore]
    public Color BgColorLg {
        // Checks for an empty string as well as null, so the empty form written by the setter
        // reads back as Color.Empty.
        get => !string.IsNullOrEmpty(BgColorLgString) ? ColorTranslator.FromHtml(BgColorLgString) : Color.Empty;
        // This level has a non-null default, so "no colour" is stored as an empty string, which is
        // written to XML and read back instead of the default.
        set => BgColorLgString = value.ToArgb() == 0 ? string.Empty : ColorTranslator.ToHtml(value);
    }

    public string BgColorUlgString;

    [XmlIgnore]
    public Color BgColorUlg
    {
        get => BgColorUlgString != null ? ColorTranslator.FromHtml(BgColorUlgString) : Color.Empty;
        set => BgColorUlgString = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorL3String;

    [XmlIgnore]
    public Color BgColorL3
    {
        get => BgColorL3String != null ? ColorTranslator.FromHtml(BgColorL3String) : Color.Empty;
        set => BgColorL3String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorL4String;

    [XmlIgnore]
    public Color BgColorL4
    {
        get => BgColorL4String != null ? ColorTranslator.FromHtml(BgColorL4String) : Color.Empty;
        set => BgColorL4String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorL5String;

    [XmlIgnore]
    public Color BgColorL5
    {
        get => BgColorL5String != null ? ColorTranslator.FromHtml(BgColorL5String) : Color.Empty;
        set => BgColorL5String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorKg1String;

    [XmlIgnore]
    public Color BgColorKg1
    {
        get => BgColorKg1String != null ? ColorTranslator.FromHtml(BgColorKg1String) : Color.Empty;
        set => BgColorKg1String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorKg2String;

    [XmlIgnore]
    public Color BgColorKg2
    {
        get => BgColorKg2String != null ? ColorTranslator.FromHtml(BgColorKg2String) : Color.Empty;
        set => BgColorKg2String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    public string BgColorKg3String;

    [XmlIgnore]
    public Color BgColorKg3
    {
        get => BgColorKg3String != null ? ColorTranslator.FromHtml(BgColorKg3String) : Color.Empty;
        set => BgColorKg3String = value.ToArgb() == 0 ? null : ColorTranslator.ToHtml(value);
    }

    /// <summary>
    /// These level flags are public read/write auto properties, so XML serialization writes them
    /// just like the public fields.
    /// </summary>
    public bool PrintHg { get; set; }

    public bool PrintOg { get; set; }

    public bool PrintLg { get; set; }

    public bool PrintUlg { get; set; }

    public bool PrintL3 { get; set; }
    public bool PrintL4 { get; set; }
    public bool PrintL5 { get; set; }
    public bool PrintKg1 { get; set; }
    public bool PrintKg2 { get; set; }
    public bool PrintKg3 { get; set; }

    public SettingsEndZusammenstellung()
    {
        InitializeDefaultParam();
    }

    /// <summary>
    /// Copies the colour string fields rather than the Color properties, so each stored string is
    /// kept verbatim without being parsed and re-formatted.
    /// </summary>
    public SettingsEndZusammenstellung(SettingsEndZusammenstellung source)
    {
        PrintEndSumme = source.PrintEndSumme;
        PrintEndZusammenstellung = source.PrintEndZusammenstellung;
        PrintEndNachlass = source.PrintEndNachlass;
        PrintTax = source.PrintTax;
        PrintSkonto = source.PrintSkonto;
        PrintSkontoVonNetto = source.PrintSkontoVonNetto;
        PageBreakEndZusammenstellung = source.PageBreakEndZusammenstellung;
        PrintAllVarianten = source.PrintAllVarianten;
        BgColorHgString = source.BgColorHgString;
        BgColorOgString = source.BgColorOgString;
        BgColorLgString = source.BgColorLgString;
        BgColorUlgString = source.BgColorUlgString;
        BgColorL3String = source.BgColorL3String;
        BgColorL4String = source.BgColorL4String;
        BgColorL5String = source.BgColorL5String;
        BgColorKg1String = source.BgColorKg1String;
        BgColorKg2String = source.BgColorKg2String;
        BgColorKg3String = source.BgColorKg3String;
        PrintHg = source.PrintHg;
        PrintOg = source.PrintOg;
        PrintLg = source.PrintLg;
        PrintUlg = source.PrintUlg;
        PrintL3 = source.PrintL3;
        PrintL4 = source.PrintL4;
        PrintL5 = source.PrintL5;
        PrintKg1 = source.PrintKg1;
        PrintKg2 = source.PrintKg2;
        PrintKg3 = source.PrintKg3;
    }

    /// <summary>
    /// Called only from the parameterless constructor.
    /// </summary>
    private void InitializeDefaultParam()
    {
        // By default Hg, Og and Lg are printed, along with the end sum, the summary, the discount
        // and tax lines, and a page break. The deeper levels, the cost-group levels, the variants
        // and Skonto are not printed.
        PrintKg1 = PrintKg2 = PrintKg3 = PrintL3 = PrintL4 = PrintL5 = PrintUlg = PrintAllVarianten = false;
        PrintHg = PrintOg = PrintLg = PrintEndSumme = PrintEndZusammenstellung = PrintEndNachlass = PrintTax = true;
        PrintSkonto = PrintSkontoVonNetto = false;
        PageBreakEndZusammenstellung = true;

        // The Kg1 to Kg3 colour strings are not set here and keep their null field default; only
        // Lg starts with a colour.
        BgColorHgString = null;
        BgColorOgString = null;
        BgColorLgString = "#c6d9f8";
        BgColorUlgString = null;
        BgColorL3String = null;
        BgColorL4String = null;
        BgColorL5String = null;
    }

    /// <summary>
    /// Colours are compared through the Color properties, so each call parses the strings again
    /// with FromHtml. A null dp throws NullReferenceException.
    /// </summary>
    public bool IsEqual(SettingsEndZusammenstellung dp)
    {
        return  PrintEndSumme == dp.PrintEndSumme && PrintEndZusammenstellung == dp.PrintEndZusammenstellung && PrintEndNachlass == dp.PrintEndNachlass && PrintTax == dp.PrintTax && PrintSkonto == dp.PrintSkonto && PrintSkontoVonNetto == dp.PrintSkontoVonNetto && PageBreakEndZusammenstellung == dp.PageBreakEndZusammenstellung && PrintAllVarianten == dp.PrintAllVarianten && BgColorHg == dp.BgColorHg && BgColorOg == dp.BgColorOg && BgColorLg == dp.BgColorLg && BgColorUlg == dp.BgColorUlg && BgColorL3 == dp.BgColorL3 && BgColorL4 == dp.BgColorL4 && BgColorL5 == dp.BgColorL5 && BgColorKg1 == dp.BgColorKg1 && BgColorKg2 == dp.BgColorKg2 && BgColorKg3 == dp.BgColorKg3 && PrintHg == dp.PrintHg && PrintOg == dp.PrintOg && PrintLg == dp.PrintLg && PrintUlg == dp.PrintUlg && PrintL3 == dp.PrintL3 && PrintL4 == dp.PrintL4 && PrintL5 == dp.PrintL5 && PrintKg1 == dp.PrintKg1 && PrintKg2 == dp.PrintKg2 && PrintKg3 == dp.PrintKg3;
    }
}
