#nullable enable

using LanbeVio.Config.Datatypes.Font;
using LanbeVio.UiControls.FontDialog;

namespace LanbeVio.Config.Datatypes;
/// <summary>
/// Klasse für Speicherung eines Formatierungstyps (z.B. Normal,Time new roman 12, blue, 12, 12, 6, 3, 2) 
/// für den Druck/PDF-Druck.
/// </summary>
[Serializable]
public class PrintFormatObject
{
    /// <summary>
    /// Passed on to AvaFontDialog.InitData so the dialog can adapt to the kind of font being
    /// edited.
    /// </summary>
    public enum FontType
    {
        Normal,
        NormalWithStrikeout,
        Richtext,
        RichtextInternal,

        // Names the billing module (010) uses.
        Freitext,
        PrintForm,
        // Names other print forms use: a plain font, and one for rich text (long text, notes).
        Regular = Normal,
        Standard = Normal,
        PrintFormatFontSimple = Normal,
        TextBlock = Richtext,
        PrintFormatFontAutomaticOnly = Richtext
    }
    /// <summary>
    /// Bezeichner des Formatierungstyps.
    /// </summary>
    public string Name;

    /// <summary>
    /// Font, d.h. Schriftart (incl. Size).
    /// </summary>
    public SerializableFont Font;

    /// <summary>
    /// Absatzeinzug.
    /// </summary>
    public PrintEnums.PrintParagraphIndent ParagraphSpacing;
    /// <summary>
    /// Absatzabstand.
    /// </summary>
    public float SpacingParagraph;
    /// <summary>
    /// Abstand zwischen Listeneinträgen
    /// </summary>
    public float SpacingListEntries;
    /// <summary>
    /// Abstand zwischen Zeilen.
    /// </summary>
    public float SpacingTableRows;
    /// <summary>
    /// Abstand davor.
    /// </summary>
    public float SpacingFront;
    /// <summary>
    /// Abstand danach.
    /// </summary>
    public float SpacingBack;
    /// <summary>
    /// Schriftwert (Html-Code, z.B. "#FFFFFF" für weiß).
    /// </summary>
    public string HtmlColor;

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public PrintFormatObject()
        : this("", new System.Drawing.Font("Arial", 10), Color.Black) { }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="name">Bezeichner des Formatierungstyps</param>
    /// <param name="pfo">PrintFormatObject, dem dieses Objekt in seinen Werten gleichen soll</param>
    public PrintFormatObject(string name, PrintFormatObject pfo)
        : this(name, pfo.Font.FontValue, pfo.Color, pfo.SpacingFront,
            pfo.SpacingBack, pfo.SpacingParagraph, pfo.SpacingListEntries,
            pfo.SpacingTableRows) { ParagraphSpacing = pfo.ParagraphSpacing; }

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="name">Bezeichner des Formatierungstyps</param>
    /// <param name="f">Font, d.h. Schriftart</param>
    /// <param name="c">Farbe</param>
    /// <param name="spacingFront">Abstand davor</param>
    /// <param name="spacingBack">Abstand danach</param>
    /// <param name="spacingParagraph">Abstand zwischen Absätzen</param>
    /// <param name="spacingListEntries">Abstand zwischen Listeneinträgen</param>
    /// <param name="spacingTableRows">Abstand zwischen Zeilen</param>
    public PrintFormatObject(string name, System.Drawing.Font f, Color c = default, float spacingFront = 10,
        float spacingBack = 10, float spacingParagraph = 6,
        float spacingListEntries = 3, float spacingTableRows = 2)
    {
        // The defaults are 10 before, 10 after, 6 between paragraphs, 3 between list entries and 2
        // between table rows.
        Update(name, f, c, spacingFront, spacingBack, spacingParagraph, spacingListEntries,
            spacingTableRows);
    }

    /// <summary>
    /// Aktualisiert die Daten dieses Objekts.
    /// </summary>
    /// <param name="name">Bezeichner des Formatierungstyps</param>
    /// <param name="f">Font, d.h. Schriftart</param>
    /// <param name="c">Farbe</param>
    /// <param name="spacingFront">Abstand davor</param>
    /// <param name="spacingBack">Abstand danach</param>
    /// <param name="spacingParagraph">Abstand zwischen Absätzen</param>
    /// <param name="spacingListEntries">Abstand zwischen Listeneinträgen</param>
    /// <param name="spacingTableRows">Abstand zwischen Zeilen</param>
    private void Update(string name, System.Drawing.Font f, Color c, float spacingFront,
        float spacingBack, float spacingParagraph, float spacingListEntries,
        float spacingTableRows)
    {
        Name = name;
        // The font is wrapped so it can be written to XML as a string.
        Font = new SerializableFont(f);
        HtmlColor = ColorTranslator.ToHtml(c);
        SpacingFront = spacingFront;
        SpacingBack = spacingBack;
        SpacingParagraph = spacingParagraph;
        SpacingListEntries = spacingListEntries;
        SpacingTableRows = spacingTableRows;
    }

    /// <summary>
    /// Schriftfarbe.
    /// </summary>
    public Color Color
    {
        // Reads back the colour stored as HTML text, so equality is decided by HtmlColor.
        get { return ColorTranslator.FromHtml(HtmlColor); }
    }

    /// <summary>
    /// Gibt an, ob die Werte dieses Objekts und die Werte der übergebenen Parameter gleich sind.
    /// </summary>
    /// <param name="pfo">PrintFormatObject-Objekt</param>
    /// <returns>TRUE, wenn alle Werte übereinstimmen, FALSE, wenn nicht</returns>
    public bool IsEqual(PrintFormatObject pfo)
    {
        // Takes a non-null pfo; the static overload below also handles null.
        return Name == pfo.Name && this.IsEqualValues(pfo);
    }

    /// <summary>
    /// Prüft, ob die Schriftformat-Einstellungen (Font, ParagraphSpacing, Spacing*, Color)
    /// gleich sind, ungeachtet des Namens.
    /// </summary>
    /// <param name="pfo">Vergleichsobjekt</param>
    /// <returns>TRUE, wenn alle Werte bis auf den Namen gleich sind, sonst FALSE</returns>
    public bool IsEqualValues(PrintFormatObject pfo)
    {
        // The spacings are floats, so they count as equal when they differ by less than 0.01,
        // which allows for small errors from storage.
        return Font.IsEqual(pfo.Font) && ParagraphSpacing == pfo.ParagraphSpacing 
            && Math.Abs(SpacingParagraph - pfo.SpacingParagraph) < 0.01 
            && Math.Abs(SpacingListEntries - pfo.SpacingListEntries) < 0.01 
            && Math.Abs(SpacingTableRows - pfo.SpacingTableRows) < 0.01 
            && Math.Abs(SpacingFront - pfo.SpacingFront) < 0.01 
            && Math.Abs(SpacingBack - pfo.SpacingBack) < 0.01
            && HtmlColor == pfo.HtmlColor;
    }

    /// <summary>
    /// Gibt ein PrintFormatObject mit den Standardwerten zurück.
    /// </summary>
    public static PrintFormatObject InitDefault()
    {
        return new PrintFormatObject("", new System.Drawing.Font("Arial", 10), Color.Black);
    }

    /// <summary>
    /// Gibt ein PrintFormatObject-Objekt zurück, das sich aus den Auswahlparametern des
    /// übergebenen FontAvaFontDialog-Objekts ergibt.
    /// </summary>
    /// <param name="fontDialog">FontAvaFontDialog, in dem der neue Font etc. ausgewählt wurde</param>
    /// <param name="fpo">PrintFormatObject, dem das neue PrintFormatObject in seinen Werten gleichen soll</param>
    /// <param name="ft">Font-Typ</param>
    /// <returns>diesem Objekt gleichendes Objekt</returns>
    public static PrintFormatObject? HandleFontSelection(AvaFontDialog fontDialog, PrintFormatObject? fpo, FontType ft)
    {
        if (fpo == null)
        {
            return null;
        }
        fontDialog.InitData(ft, fpo);

        if (fontDialog.ShowDialog() == DialogResult.OK)
        {
            // The name is kept from fpo, because the dialog only edits the appearance.
            return new PrintFormatObject(fpo.Name, new System.Drawing.Font(fontDialog.SelectedFont, fontDialog.SelectedFont.Style),
                fontDialog.Color, fontDialog.SpacingFront, fontDialog.SpacingBack, fontDialog.SpacingParagraph,
                fontDialog.SpacingListEntry, fontDialog.SpacingTableRows);
        }
        return null;
    }

    /// <summary>
    /// Aktualisiert die Daten des PrintFormatObjects mit den Werten von "result"
    /// </summary>
    /// <param name="result">Objekt mit den neuen Werten</param>
    public void Update(PrintFormatObject result)
    {
        // Keeps this object's Name and takes every other value from result. ParagraphSpacing is
        // not copied by Update.
        Update(Name, result.Font.FontValue, result.Color, result.SpacingFront, result.SpacingBack, result.SpacingParagraph,
            result.SpacingListEntries, result.SpacingTableRows);
    }

    /// <summary>
    /// Gibt die in diesem Objekt enthaltenen Werte (alle jedoch außer unter "Name") als kommagetrennte Liste
    /// </summary>
    /// <returns>kommagetrennte Wertliste</returns>
    public override string ToString()
    {
        // The colour is only listed when it is not black.
        return Font.FontValue.Name + " " + Font.FontValue.SizeInPoints + "pt" + (Font.FontValue.Bold ? ", fett" : "") 
                                   + (Font.FontValue.Italic ? ", kursiv" : "") + (Font.FontValue.Underline ? ", unterstrichen" : "")
                                   + (Font.FontValue.Strikeout ? ", durchgestrichen" : "")
                                   + (Color != Color.Black && HtmlColor != "#000000"? ", Farbe:" + HtmlColor : "");
    }

    public static bool IsEqual(PrintFormatObject? pf1, PrintFormatObject? pf2)
    {
        if(pf1 != null && pf2 != null)
        {
            return pf1.IsEqual(pf2);
        }

        // Reached when at least one side is null; the result is true only when both are null.
        return pf1 == pf2;
    }

    /// <summary>
    /// Skaliert die Schriftart nach einem bestimmten Faktor (z.B. 0.6 für 60%).
    /// Betrifft auch den Abstand zum Text davor bzw danach, so dass die Zusammenstellung nicht auseinandergezogen wird.
    /// Funktioniert nicht für Internal-Font / Richtext-Font-Einstellungen des Druckformats.
    /// Für solche Formate ggf "originale" Objekt durch PDF weitergeben.
    /// </summary>
    /// <param name="scale">Skalierungsfaktor (z.B. 0.6 fpr 60%)</param>
    /// <returns>Skaliertes Format (kopie)</returns>
    public PrintFormatObject GetScaledFont(float scale)
    {
        // A factor within 0.001 of 1 returns this same instance and not a copy, so callers must
        // not change the result in that case.
        if(Math.Abs(scale-1f) > 0.001)
        {
            PrintFormatObject result = new(Name, this);
            var f = result.Font.FontValue;
            // Example: 10 pt at a factor of 0.6 gives 6 pt. The spacings before and after are
            // scaled by the same factor.
            var size = f.Size * scale;
            result.SpacingFront *= scale;
            result.SpacingBack *= scale;
            System.Drawing.Font newF = new(f.FontFamily, size, f.Style);
            result.Font.FontValue = newF;

            return result;
        }

        return this;
    }
}
