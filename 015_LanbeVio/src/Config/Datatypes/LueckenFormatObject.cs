using System.Drawing;

using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.UiControls.LueckenDialog;

namespace LanbeVio.Config.Datatypes;

/// <summary>
/// Klasse, deren Objekte Formateinstellungen für Lückentypen speichern.
/// </summary>
[Serializable]
public class LueckenFormatObject
{
    /// <summary>
    /// Lückentyp
    /// </summary>
    public string LType;

    /// <summary>
    /// Text, mit dem Lücken dieses Typs im Langtext ersetzt werden.
    /// </summary>
    public string LReplacer;

    /// <summary>
    /// Angabe, ob Lücken dieses Typs im Langtext fett dargestellt werden.
    /// </summary>
    public bool DisplayLueckenBold;

    /// <summary>
    /// Angabe, ob Lücken dieses Typs im Langtext kursiv dargestellt werden.
    /// </summary>
    public bool DisplayLueckenItalic;

    /// <summary>
    /// Angabe, ob Lücken dieses Typs im Langtext unterstrichen dargestellt werden.
    /// </summary>
    public bool DisplayLueckenUnderline;

    /// <summary>
    /// Hintergrund im HTML-Format
    /// </summary>
    public string HtmlBackColor;

    /// <summary>
    /// Hintergrundfarbe
    /// </summary>
    public Color BackColor
    {
        // Any value that ColorTranslator.ToHtml produced reads back here, so a stored Color
        // survives a round trip through HtmlBackColor.
        get { return ColorTranslator.FromHtml(HtmlBackColor); }
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    public LueckenFormatObject()
        : this(LueckenType.Al, "*", Color.Empty, false, false, false) { }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="lt">Lückentyp</param>
    /// <param name="lReplacer">Text, mit dem Lücken dieses Typs im Langtext ersetzt werden.</param>
    /// <param name="backColor">Hintergrundfarbe</param>
    /// <param name="bold">Angabe, ob Lücken dieses Typs im Langtext fett dargestellt werden.</param>
    /// <param name="italic">Angabe, ob Lücken dieses Typs im Langtext kursiv dargestellt werden.</param>
    /// <param name="underline">Angabe, ob Lücken dieses Typs im Langtext unterstrichen dargestellt werden.</param>
    public LueckenFormatObject(LueckenType lt, string lReplacer, Color backColor, bool bold = false, bool italic = false, bool underline = false)
    {
        // The parameter order differs from this constructor's: Update takes the back colour last,
        // after the three style flags.
        Update(lt, lReplacer, bold, italic, underline, backColor);
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="lfo">LueckenFormatObject, dem dieses Objekt in seinen Werten gleichen soll</param>
    public LueckenFormatObject(LueckenFormatObject lfo)
    {
        // Copies field by field, going back through the type name and the back colour, so the new
        // object shares no state with lfo.
        Update(lfo);
    }

    /// <summary>
    /// Aktualisiert die Daten dieses Objekts.
    /// </summary>
    /// <param name="lt">Lückentyp</param>
    /// <param name="lReplacer">Text, mit dem Lücken dieses Typs im Langtext ersetzt werden.</param>
    /// <param name="bold">Angabe, ob Lücken dieses Typs im Langtext fett dargestellt werden.</param>
    /// <param name="italic">Angabe, ob Lücken dieses Typs im Langtext kursiv dargestellt werden.</param>
    /// <param name="underline">Angabe, ob Lücken dieses Typs im Langtext unterstrichen dargestellt werden.</param>
    /// <param name="backColor">Hintergrundfarbe</param>
    public void Update(LueckenType lt, string lReplacer, bool bold, bool italic, bool underline, Color backColor)
    {
        // Only the name of the gap type is stored, so the serialized form holds a plain string and
        // IsEqual compares by name.
        LType = lt.Name;
        LReplacer = lReplacer;
        DisplayLueckenBold = bold;
        DisplayLueckenItalic = italic;
        DisplayLueckenUnderline = underline;
        // Color.Empty from the parameterless constructor is stored by the same conversion as any
        // other colour, so HtmlBackColor is never left unset by a constructor.
        HtmlBackColor = ColorTranslator.ToHtml(backColor);
    }

    /// <summary>
    /// Aktualisiert die Daten dieses Objekts.
    /// </summary>
    /// <param name="lfo">LueckenFormatObject, dem die Daten entnommen werden sollen</param>
    public void Update(LueckenFormatObject lfo)
    {
        // The stored name is turned back into a LueckenType before it goes through the main
        // Update, so both overloads store the type in the same way.
        Update((LueckenType)LueckenType.None.InitFromName(lfo.LType, out _), lfo.LReplacer, lfo.DisplayLueckenBold,
            lfo.DisplayLueckenItalic, lfo.DisplayLueckenUnderline, lfo.BackColor);
    }

    /// <summary>
    /// Gibt an, ob die Werte dieses Objekts denen des übergebenen Objekts gleichen.
    /// </summary>
    /// <param name="lfo">LueckenFormatObject-Objekt</param>
    /// <returns>TRUE, wenn das LueckenFormatObject in seinen Werten diesem Objekt gleicht, FALSE wenn nicht</returns>
    public bool IsEqual(LueckenFormatObject lfo)
    {
        // Takes a non-null lfo and a non-null LReplacer on this object, since Equals is called on
        // it directly.
        return LType == lfo.LType && LReplacer.Equals(lfo.LReplacer) && DisplayLueckenBold == lfo.DisplayLueckenBold &&
               DisplayLueckenItalic == lfo.DisplayLueckenItalic && DisplayLueckenUnderline == lfo.DisplayLueckenUnderline &&
               HtmlBackColor == lfo.HtmlBackColor;
    }

    /// <summary>
    /// Nimmt die übergebenen Daten für ein FormLueckenFormat-Objekt entgegen und gibt die veränderten, aktualsierten Datens
    /// </summary>
    /// <param name="formLuecken">FormLueckenFormat-Objekt</param>
    /// <param name="lfo">Objekt zur Speicherung der Daten</param>
    /// <returns>Objekt mit aktualisierten Daten</returns>
    public static LueckenFormatObject HandleFormatSelection(FormLueckenFormat formLuecken, LueckenFormatObject lfo)
    {
        // The dialog is filled from lfo before it is shown, so cancelling leaves lfo unchanged.
        formLuecken.Name = lfo.LType;
        formLuecken.LReplacer = lfo.LReplacer;
        formLuecken.DisplayBold = lfo.DisplayLueckenBold;
        formLuecken.DisplayItalic = lfo.DisplayLueckenItalic;
        formLuecken.DisplayUnderline = lfo.DisplayLueckenUnderline;
        formLuecken.DisplayBackColor = lfo.BackColor;

        if (formLuecken.ShowDialog() == DialogResult.OK)
        {
            // Returns a new object rather than changing lfo; the gap type always comes from lfo,
            // because the dialog only edits the display values.
            return new LueckenFormatObject((LueckenType)LueckenType.None.InitFromName(lfo.LType, out _), formLuecken.LReplacer,
                formLuecken.DisplayBackColor, formLuecken.DisplayBold, formLuecken.DisplayItalic,
                formLuecken.DisplayUnderline);
        }
        // null means the dialog was cancelled; callers keep their existing format in that case.
        return null;
    }

    /// <summary>
    /// Text zu diesem Objekt
    /// </summary>
    /// <returns>String</returns>
    public override string ToString()
    {
        return "Text: " + LReplacer +
               ", Hintergrund: " + (string.IsNullOrEmpty(HtmlBackColor) ? "keiner" : HtmlBackColor) +
               (DisplayLueckenBold ? ", fett" : "") + (DisplayLueckenItalic ? ", kursiv" : "") +
               (DisplayLueckenUnderline ? ", unterstrichen" : "");
    }
}
