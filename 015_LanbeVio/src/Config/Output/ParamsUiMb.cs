/*
 * Holds the UI settings for the Mb grid: the inherited fonts and grid toggle plus twelve cell
 * formats, each keyed by an MbLineType name or that name with a suffix. The default constructor
 * runs ParamsUi's defaults, then its own, then swaps the main window font. The copy constructor
 * only assigns fields from the source. All twelve formats are compared through
 * GridFormattingSettings, so a format not listed there plays no part in IsEqual.
 */
using System;
using System.Drawing;
using LanbeVio.DataTypes.Mb;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.Config.Output;

[Serializable]
public class ParamsUiMb : ParamsUi
{
    /// <summary>
    ///     Klasse, welche die Formate der einzelnen Dgv-Zellen zwischenspeichert
    /// </summary>
    public AvaDgvCellFormattingSettings GridFormatTitel;

    /// <summary>
    /// A new format field needs an entry in InitializeDefaultParam, in the copy constructor and in
    /// GridFormattingSettings alike.
    /// </summary>
    public AvaDgvCellFormattingSettings GridFormatPosition;
    public AvaDgvCellFormattingSettings GridFormatReferenz;
    public AvaDgvCellFormattingSettings GridFormatKommentar;
    public AvaDgvCellFormattingSettings GridFormatZwischenergebnis;
    public AvaDgvCellFormattingSettings GridFormatElementFormelMain;
    public AvaDgvCellFormattingSettings GridFormatElementFormelComponent;
    public AvaDgvCellFormattingSettings GridFormatTitelAuto;
    public AvaDgvCellFormattingSettings GridFormatPositionAuto;
    public AvaDgvCellFormattingSettings GridFormatFormelAuto;
    public AvaDgvCellFormattingSettings GridFormatKommentarAuto;
    public AvaDgvCellFormattingSettings GridFormatTitelValidated;

    /// <summary>
    /// Built anew on each read. TitelValidated comes first here although it is declared last, and
    /// both sides of IsEqual use this same order.
    /// </summary>
    public AvaDgvCellFormattingSettingsCollection GridFormattingSettings =>
        new()
        {
            GridFormatTitelValidated,
            GridFormatTitel,
            GridFormatPosition,
            GridFormatReferenz,
            GridFormatKommentar,
            GridFormatZwischenergebnis,
            GridFormatElementFormelMain,
            GridFormatElementFormelComponent,
            GridFormatTitelAuto,
            GridFormatPositionAuto,
            GridFormatFormelAuto,
            GridFormatKommentarAuto
        };

    public ParamsUiMb()
    {
        InitializeDefaultParam();
        // Replaces the Segoe UI 9.5 font that the ParamsUi default constructor put into
        // FMainWindow. The copy constructor does not repeat this and takes the font from its
        // source.
        FMainWindow.Font.FontValue = new Font("Courier New", 10f);
    }

    public ParamsUiMb(ParamsUiMb source) : base(source)
    {
        GridFormatTitel = source.GridFormatTitel;
        GridFormatPosition = source.GridFormatPosition;
        GridFormatReferenz = source.GridFormatReferenz;
        GridFormatKommentar = source.GridFormatKommentar;
        GridFormatZwischenergebnis = source.GridFormatZwischenergebnis;
        GridFormatElementFormelMain = source.GridFormatElementFormelMain;
        GridFormatElementFormelComponent = source.GridFormatElementFormelComponent;
        GridFormatTitelAuto = source.GridFormatTitelAuto;
        GridFormatPositionAuto = source.GridFormatPositionAuto;
        GridFormatFormelAuto = source.GridFormatFormelAuto;
        GridFormatKommentarAuto = source.GridFormatKommentarAuto;
        GridFormatTitelValidated = source.GridFormatTitelValidated;
    }

    /// <summary>
    /// Sets the Mb number format and the twelve cell formats. CompressGrafik is not touched here,
    /// so it keeps the true that ParamsUi set.
    /// </summary>
    private void InitializeDefaultParam()
    {
        NfpMengen = NumberFormatParams.DefaultMbParams();

        GridFormatTitel = new AvaDgvCellFormattingSettings(MbLineType.Titel.Name,
            InitializeHexColor("#96cfe0"), Color.Empty, true);
        GridFormatPosition = new AvaDgvCellFormattingSettings(MbLineType.Position.Name,
            InitializeHexColor("#faf8ca"), Color.Empty, false);
        // Referenz is keyed by the Hilfsberechnung line type and, like Zwischenergebnis, keeps
        // both colours empty.
        GridFormatReferenz = new AvaDgvCellFormattingSettings(MbLineType.Hilfsberechnung.Name, Color.Empty,
            Color.Empty, false);
        GridFormatKommentar = new AvaDgvCellFormattingSettings(MbLineType.Kommentar.Name,
            InitializeHexColor("#f4f4f4"), Color.Empty, false);
        GridFormatZwischenergebnis = new AvaDgvCellFormattingSettings(MbLineType.Zwischensumme.Name, Color.Empty,
            Color.Empty, false);
        GridFormatElementFormelMain = new AvaDgvCellFormattingSettings(MbLineType.Element.Name,
            InitializeHexColor("#ade3e0"), Color.Empty, false);
        // Suffixes split one line type into several keys: "|C" for formula components, "Auto" for
        // the variants below and "|V" for the validated title.
        GridFormatElementFormelComponent = new AvaDgvCellFormattingSettings(MbLineType.Element.Name + "|C",
            InitializeHexColor("#afeeee"), Color.Empty, false);
        // Each Auto variant keeps the first colour of its plain counterpart and adds Color.Gray as
        // the second colour. FormelAuto has no plain counterpart among these fields.
        GridFormatTitelAuto = new AvaDgvCellFormattingSettings(MbLineType.Titel.Name + "Auto",
            InitializeHexColor("#96cfe0"), Color.Gray, true);
        GridFormatPositionAuto = new AvaDgvCellFormattingSettings(MbLineType.Position.Name + "Auto",
            InitializeHexColor("#faf8ca"), Color.Gray, false);
        GridFormatFormelAuto = new AvaDgvCellFormattingSettings(MbLineType.Formel.Name + "Auto", Color.Empty,
            Color.Gray, false);
        GridFormatKommentarAuto = new AvaDgvCellFormattingSettings(MbLineType.Kommentar.Name + "Auto",
            InitializeHexColor("#f4f4f4"), Color.Gray, false);
        GridFormatTitelValidated = new AvaDgvCellFormattingSettings(MbLineType.Titel.Name + "|V",
            InitializeHexColor("#b8dcc8"),
            Color.Empty, true);
    }

    public bool IsEqual(ParamsUiMb pum)
    {
        // A null pum throws in the base comparison before either collection is built.
        return base.IsEqual(pum) &&
               GridFormattingSettings.IsEqual(pum.GridFormattingSettings);
    }
}
