using System;
using System.Drawing;
using DevExpress.XtraCharts;

namespace LanbeVio.Config.Output;

/// <summary>
///     Formateigenschaften für die statistischen Linien in den verschiedenen Diagrammen
/// </summary>
[Serializable]
public class StatLineFormat
{
    /// <summary>
    ///     Bestimmt, ob die Linie angezeigt wird
    /// </summary>
    public bool Show;

    /// <summary>
    ///     Bestimmt, welche Art von gestrichelter Linie angezeigt wird
    /// </summary>
    public DashStyle DashStyle;

    /// <summary>
    ///     Bestimmt die Dicke der Linie
    /// </summary>
    public int Thickness;

    /// <summary>
    ///     Bestimmt den Titel dieser Linie
    /// </summary>
    public string Text;

    /// <summary>
    ///     Bestimmt, ob der Titel/Text angezeigt wird
    /// </summary>
    public bool ShowText;

    /// <summary>
    ///     Hex-Wert der Linienfarbe
    /// </summary>
    public string HtmlColor;

    /// <summary>
    ///     Bestimmt die Farbe der Linie
    /// </summary>
    public Color LineColor => ColorTranslator.FromHtml(HtmlColor);

    /// <summary>
    ///     Konstruktor für die Angabe aller Parameter
    /// </summary>
    /// <param name="show"></param>
    /// <param name="dashStyle"></param>
    /// <param name="thickness"></param>
    /// <param name="text"></param>
    /// <param name="showText"></param>
    /// <param name="lineColor"></param>
    public StatLineFormat(bool show, DashStyle dashStyle, int thickness, string text, bool showText, Color lineColor)
    {
        // The colour is kept as an HTML string so it can be serialized, and LineColor parses it
        // again on each read.
        Show = show;
        DashStyle = dashStyle;
        Thickness = thickness;
        Text = text;
        ShowText = showText;
        HtmlColor = ColorTranslator.ToHtml(lineColor);
    }

    /// <summary>
    ///     Default-Konstruktor, der die einzelnen Max-, Min-, Avg-Linien-Formate mit einer Default Linie belegt
    /// </summary>
    public StatLineFormat() : this(true, DashStyle.Solid, 2, "", true, Color.Black)
    {
    }

    /// <summary>
    /// The colour goes through LineColor, so the copy gets the converted HTML text of the source,
    /// not its raw string.
    /// </summary>
    public StatLineFormat(StatLineFormat source) : this(source.Show, source.DashStyle, source.Thickness,
        source.Text, source.ShowText, source.LineColor)
    {
    }

    /// <summary>
    /// The colour is compared by its stored text. Two strings naming the same colour in different
    /// forms count as unequal.
    /// </summary>
    public bool IsEqual(StatLineFormat other)
    {
        return Show == other.Show &&
               DashStyle == other.DashStyle &&
               Thickness == other.Thickness &&
               Text == other.Text &&
               ShowText == other.ShowText &&
               HtmlColor == other.HtmlColor;
    }
}
