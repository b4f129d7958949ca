/*
 * Holds a printable page layout: page height and width, four margins with an option to mirror the
 * horizontal ones, a landscape flag, and watermark settings for text, format, direction and
 * transparency. Transparency is stored as an integer from 0 (opaque) to 255 (invisible) and
 * converted to and from a percentage with two decimals. IsValid checks that the margins fit inside
 * the page, and IsEqual compares every field, the watermark format through
 * PrintFormatObject.IsEqual, which also compares its name.
 */
using System.Drawing.Printing;

using LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Config.Datatypes;

[Serializable]
public class PageFormat
{
    /// <summary>
    /// Wert für Transparenz des Wasserzeichens (vollständig deckend).
    /// </summary>
    public const int OpaqueWatermarkTransparency = 0;
    /// <summary>
    /// Wert für Transparenz des Wasserzeichens (vollständig unsichtbar).
    /// </summary>
    public const int InvisibleWatermarkTransparency = 255;

    public decimal MarginBottom;
    public decimal MarginLeft;
    public decimal MarginRight;
    public decimal MarginTop;
    public bool MirrorHorizontalMargins;
    public decimal PageHeight;
    public decimal PageWidth;

    public bool IsLandscape;

    public bool PrintWatermark;
    public string WatermarkText;
    public PrintFormatObject FontWatermark;
    public PrintEnums.WatermarkDirection WatermarkDirection;
    public int WatermarkTransparency;

    /// <summary>
    /// Defaults are a 210 by 297 page with 12.5 on every margin and the watermark switched off, set
    /// to 70 pt Arial in dark gray, diagonal, with transparency 150 (58.82 %).
    /// </summary>
    public PageFormat()
    {
        PageHeight = 297M;
        PageWidth = 210M;
        MarginLeft = 12.5M;
        MarginRight = 12.5M;
        MarginTop = 12.5M;
        MarginBottom = 12.5M;
        MirrorHorizontalMargins = false;
        IsLandscape = false;

        PrintWatermark = false;
        WatermarkText = "";
        FontWatermark = new("Wasserzeichen",
            new System.Drawing.Font("Arial", 70), Color.DarkGray);
        WatermarkDirection = PrintEnums.WatermarkDirection.Diagonal;
        WatermarkTransparency = 150;
    }

    /// <summary>
    /// Only size and margins are set here, so the other fields keep their language defaults (false,
    /// null, 0 and Horizontal). Each margin is divided by 10, so 125 becomes 12.5.
    /// </summary>
    public PageFormat(Size s, Margins pf)
    {
        PageHeight = s.Height;
        PageWidth = s.Width;

        MarginLeft = pf.Left / 10M;
        MarginRight = pf.Right / 10M;
        MarginTop = pf.Top / 10M;
        MarginBottom = pf.Bottom / 10M;
    }

    public PageFormat(PageFormat pf)
    {
        PageHeight = pf.PageHeight;
        PageWidth = pf.PageWidth;

        MarginLeft = pf.MarginLeft;
        MarginRight = pf.MarginRight;
        MarginTop = pf.MarginTop;
        MarginBottom = pf.MarginBottom;

        MirrorHorizontalMargins = pf.MirrorHorizontalMargins;
        IsLandscape = pf.IsLandscape;

        PrintWatermark = pf.PrintWatermark;
        WatermarkText = pf.WatermarkText;
        // Builds a separate PrintFormatObject named "Wasserzeichen" from the source's values
        // instead of sharing its reference, whatever name the source format carried.
        FontWatermark = new PrintFormatObject("Wasserzeichen", pf.FontWatermark);
        WatermarkDirection = pf.WatermarkDirection;
        WatermarkTransparency = pf.WatermarkTransparency;
    }

    public bool IsEqual(PageFormat p)
    {
        return
            MarginBottom == p.MarginBottom
            && MarginLeft == p.MarginLeft
            && MarginRight == p.MarginRight
            && MarginTop == p.MarginTop
            && MirrorHorizontalMargins == p.MirrorHorizontalMargins
            && PageHeight == p.PageHeight
            && PageWidth == p.PageWidth
            && IsLandscape == p.IsLandscape
            && PrintWatermark == p.PrintWatermark
            && WatermarkText == p.WatermarkText
            && FontWatermark.IsEqual(p.FontWatermark)
            && WatermarkDirection == p.WatermarkDirection
            && WatermarkTransparency == p.WatermarkTransparency;
    }

    /// <summary>
    /// Uses strict inequality, so margins that add up exactly to the page width or height count as
    /// invalid. The defaults pass because 25 &lt; 210 and 25 &lt; 297.
    /// </summary>
    public bool IsValid()
    {
        return MarginLeft + MarginRight < PageWidth && MarginTop + MarginBottom < PageHeight;
    }

    /// <summary>
    /// Ermittelt den aktuellen Transparenzwert des Wasserzeichens in Prozent.
    /// </summary>
    /// <returns>Wert zwischen 0 und 100</returns>
    public decimal GetWatermarkTransparencyPercent()
    {
        // Out-of-range stored values are clamped before scaling. For example, 150 gives 15000 /
        // 255 = 58.8235…, which rounds to 58.82, and 300 is clamped to 255 and gives 100.
        return Math.Round(Math.Clamp(WatermarkTransparency, OpaqueWatermarkTransparency, InvisibleWatermarkTransparency) * 100M / InvisibleWatermarkTransparency, 2);
    }

    /// <summary>
    /// Setzt die Transparenz des Wasserzeichens in Prozent.
    /// </summary>
    /// <param name="transparencyPercent">Wert für Transparenz in Prozent (zwischen 0 und 100)</param>
    public void SetWatermarkTransparencyPercent(decimal transparencyPercent)
    {
        var pct = Math.Clamp(transparencyPercent, 0M, 100M);
        // Only exactly 100 % maps to 255, the invisible value.
        if (pct == 100M)
        {
            WatermarkTransparency = InvisibleWatermarkTransparency;
            return;
        }

        // Other values are rounded away from zero and capped at 254. So 99.9 % (254.745, which
        // rounds to 255) stays at 254 and the watermark remains visible. 58.82 % gives 149.991,
        // which rounds to 150 and restores the default.
        WatermarkTransparency = Math.Min((int)Math.Round(pct * InvisibleWatermarkTransparency / 100M, MidpointRounding.AwayFromZero), InvisibleWatermarkTransparency - 1);
    }

    /// <summary>
    /// Prüft, ob ein in der Druckausgabe angezeigtes Wasserzeichen unsichtbar ist.
    /// </summary>
    /// <returns>TRUE, wenn das Wasserzeichen gedruckt werden soll, aber kein Text enthalten ist oder die
    /// Transparenzeinstellung 255 ist, d.h. der Text vollständig unsichtbar ist</returns>
    public bool HasInvisibleWatermarkSettings()
    {
        // Always false while PrintWatermark is off, whatever the text or transparency.
        return PrintWatermark && (string.IsNullOrWhiteSpace(WatermarkText) || WatermarkTransparency >= InvisibleWatermarkTransparency);
    }
}
