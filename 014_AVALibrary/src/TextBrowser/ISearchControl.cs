#region

using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;

#endregion

namespace AVALibrary.TextBrowser;

/// <summary>
///     base interface for search controls (no reference to GP Webs LP and therefore only basic properties)
/// </summary>
public interface ISearchControl
{
    /// <summary>
    /// Every search control exposes at least the selected Leistungsbuch.
    /// </summary>
    Leistungsbuch SelectedLeistungsbuch { get; }

    void UpdateControlFromSearch(bool resetPos);
}

/// <summary>
///     subinterface for (position) search controls and browser 1 (GP Text)
/// </summary>
public interface ISearchControlPosition : ISearchControl
{
    Hauptgruppe SelectedHg { get; }

    Obergruppe SelectedOg { get; }
}

/// <summary>
///     subinterface for (position) search controls and browser 2 (Aufmaßblatt LvAuswahl + Yellow Book)
/// </summary>
public interface ISearchControlPositionstext : ISearchControl
{
    /// <summary>
    /// Write-only, so callers can switch global search on or off but cannot read it back here.
    /// </summary>
    bool GlobalSearchActive { set; }
    /// <summary>
    /// Nullable, so callers must handle having no selection.
    /// </summary>
    string? SelectedLeistungsgruppe { get; set; }

    string? SelectedUnterLeistungsgruppe { get; set; }

    PositionstextCollection CurrentTextCol { get; set; }
}
