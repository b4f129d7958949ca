/*
 * Holds the UI settings for the SiGe grid: the inherited fonts and grid toggle plus three cell
 * formats keyed by the literal row kinds Leistung, Gefaehrdung and Massnahme. Defaults come from
 * ParamsUi first, then from InitializeDefaultParam, which leaves CompressGrafik at true. IsEqual
 * adds a comparison of the three formats as one collection.
 */
using System;
using System.Drawing;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.Config.Output;

[Serializable]
public class ParamsUiSiGe : ParamsUi
{
    /// <summary>
    ///     Klasse, welche die Formate der einzelnen Dgv-Zellen zwischenspeichert
    /// </summary>
    public AvaDgvCellFormattingSettings GridFormatLeistungSettings;

    public AvaDgvCellFormattingSettings GridFormatGefaehrdungSettings;
    public AvaDgvCellFormattingSettings GridFormatMassnahmeSettings;

    /// <summary>
    /// Built anew on each read in the order Leistung, Gefaehrdung, Massnahme. A format missing here
    /// is ignored by IsEqual.
    /// </summary>
    public AvaDgvCellFormattingSettingsCollection GridSiGeFormattingSettings =>
        new()
        {
            GridFormatLeistungSettings,
            GridFormatGefaehrdungSettings,
            GridFormatMassnahmeSettings
        };

    public ParamsUiSiGe()
    {
        InitializeDefaultParam();
    }

    public ParamsUiSiGe(ParamsUiSiGe source) : base(source)
    {
        GridFormatLeistungSettings = source.GridFormatLeistungSettings;
        GridFormatGefaehrdungSettings = source.GridFormatGefaehrdungSettings;
        GridFormatMassnahmeSettings = source.GridFormatMassnahmeSettings;
    }

    private void InitializeDefaultParam()
    {
        // Only the Leistung format passes true as its last argument.
        GridFormatLeistungSettings =
            new AvaDgvCellFormattingSettings("Leistung", InitializeHexColor("#c6d9f8"), Color.Empty, true);
        GridFormatGefaehrdungSettings =
            new AvaDgvCellFormattingSettings("Gefaehrdung", InitializeHexColor("#D99694"), Color.Empty, false);
        GridFormatMassnahmeSettings =
            new AvaDgvCellFormattingSettings("Massnahme", InitializeHexColor("#C3D69B"), Color.Empty, false);
    }

    public bool IsEqual(ParamsUiSiGe pus)
    {
        return base.IsEqual(pus) &&
               GridSiGeFormattingSettings.IsEqual(pus.GridSiGeFormattingSettings);
    }
}
