/*
 * One printed rating row: bidder name, up to two rating texts and an optional comment.
 */
namespace LanbeVio.Reporting.DataTypes;

public class KriterienPunkteItem
{
    #region (Properties)
    public string Bieter { get; set; }

    public string Bewertung { get; set; }
    public string Bewertung2 { get; set; }

    public string? Kommentar { get; set; }
    #endregion
}
