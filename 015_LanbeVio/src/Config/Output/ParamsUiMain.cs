/*
 * Holds the UI settings for the main editing view. Besides the fonts and grid toggle inherited
 * from ParamsUi, it stores how four kinds of text gaps are marked and the cell formats for five
 * grouping levels of the grid. The default constructor runs ParamsUi's defaults first and then its
 * own, so the values set here win. The copy constructor instead assigns every field from a source.
 * IsEqual compares the inherited values, then the five grid formats as one collection, then the
 * four gap formats.
 */
using System;
using System.Drawing;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.Config.Output;

[Serializable]
public class ParamsUiMain : ParamsUi
{
    /// <summary>
    ///     Formateigenschaften für die Darstellung der Lücken im Text in Artikelbeschreibungstexten
    /// </summary>
    public Config.Datatypes.LueckenFormatObject LueckenAB;

    /// <summary>
    ///     Formateigenschaften für die Darstellung der Lücken im Text in Arbeitstextes
    /// </summary>
    public Config.Datatypes.LueckenFormatObject LueckenAL;

    /// <summary>
    ///     Formateigenschaften für die Darstellung der Lücken im Text in Langtext
    /// </summary>
    public Config.Datatypes.LueckenFormatObject LueckenBL;

    /// <summary>
    ///     Formateigenschaften für die Darstellung der Lücken im Text in Objekttext
    /// </summary>
    public Config.Datatypes.LueckenFormatObject LueckenBO;

    /// <summary>
    ///     Klasse, welche die Formate der einzelnen Dgv-Zellen zwischenspeichert
    /// </summary>
    public AvaDgvCellFormattingSettings GridFormatLvSettings;

    /// <summary>
    /// Each of these formats must also be listed in GridFormattingHeadline and in the copy
    /// constructor, or IsEqual and copying leave it out.
    /// </summary>
    public AvaDgvCellFormattingSettings GridFormatHgSettings;
    public AvaDgvCellFormattingSettings GridFormatOgSettings;
    public AvaDgvCellFormattingSettings GridFormatLgSettings;
    public AvaDgvCellFormattingSettings GridFormatUlgSettings;

    /// <summary>
    /// Builds a fresh collection on every read in the order Lv, Hg, Og, Lg, Ulg, so both sides of
    /// IsEqual are built the same way.
    /// </summary>
    public AvaDgvCellFormattingSettingsCollection GridFormattingHeadline =>
        new()
        {
            GridFormatLvSettings,
            GridFormatHgSettings,
            GridFormatOgSettings,
            GridFormatLgSettings,
            GridFormatUlgSettings
        };

    public ParamsUiMain()
    {
        InitializeDefaultParam();
    }

    public ParamsUiMain(ParamsUiMain source) : base(source)
    {
        LueckenAB = source.LueckenAB;
        LueckenAL = source.LueckenAL;
        LueckenBL = source.LueckenBL;
        LueckenBO = source.LueckenBO;
        GridFormatLvSettings = source.GridFormatLvSettings;
        GridFormatHgSettings = source.GridFormatHgSettings;
        GridFormatOgSettings = source.GridFormatOgSettings;
        GridFormatLgSettings = source.GridFormatLgSettings;
        GridFormatUlgSettings = source.GridFormatUlgSettings;
    }

    private void InitializeDefaultParam()
    {
        // This runs after ParamsUi's own defaults have set CompressGrafik to true, so a new
        // ParamsUiMain ends with false.
        CompressGrafik = false;

        // Lücken
        LueckenAB = new Config.Datatypes.LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Ab,
            "&", Color.Empty, false, false, false);
        LueckenAL = new Config.Datatypes.LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Al,
            "*", Color.Empty, false, false, false);
        LueckenBL = new Config.Datatypes.LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Bl,
            "....................", Color.Empty, false, false, false);
        LueckenBO = new Config.Datatypes.LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Bo,
            "....................", Color.Empty, false, false, false);

        // The first argument is the key text: a literal for the LV row and the PosTyp names for
        // the other levels. Only LV, Hg and Lg pass true as the last argument.
        GridFormatLvSettings = new AvaDgvCellFormattingSettings("LV", Color.Plum, Color.Empty, true);
        GridFormatHgSettings = new AvaDgvCellFormattingSettings(PosTyp.Hg.Name, Color.LightSkyBlue, Color.Empty, true);
        GridFormatOgSettings =
            new AvaDgvCellFormattingSettings(PosTyp.Og.Name, Color.LightSkyBlue, Color.Empty, false);
        GridFormatLgSettings = new AvaDgvCellFormattingSettings(PosTyp.Lg.Name, Color.LightGray, Color.Empty, true);
        GridFormatUlgSettings =
            new AvaDgvCellFormattingSettings(PosTyp.Ulg.Name, Color.LightGray, Color.Empty, false);
    }

    public bool IsEqual(ParamsUiMain pum)
    {
        // A null pum throws in the base comparison, which reads its fields before anything here is
        // checked.
        return base.IsEqual(pum) &&
               GridFormattingHeadline.IsEqual(pum.GridFormattingHeadline) &&
               LueckenAB.IsEqual(pum.LueckenAB) &&
               LueckenAL.IsEqual(pum.LueckenAL) &&
               LueckenBL.IsEqual(pum.LueckenBL) &&
               LueckenBO.IsEqual(pum.LueckenBO);
    }
}
