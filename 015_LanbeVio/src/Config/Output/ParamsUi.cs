using System;
using System.Drawing;
using LanbeVio.UiControls.DataGrid;

namespace LanbeVio.Config.Output;

/// <summary>
/// Settings shared by the output windows: text formats for long texts, comments and the main window
/// grids. Subclasses add their own grid colours on top.
/// </summary>
[Serializable]
public class ParamsUi : Params
{
    /// <summary>
    ///     Formateigenschaften für die Darstellung der Beschreibungstexte im LineEdit und im Druck
    /// </summary>
    public Config.Datatypes.PrintFormatObject FLangtext;

    /// <summary>
    ///     Formateigenschaften für die Darstellung der Kommentartexte in den Bearbeitungs-Tabs und im Druck
    /// </summary>
    public Config.Datatypes.PrintFormatObject FKommentar;

    /// <summary>
    ///     Formateigenschaften für die Darstellung der DataGridView-Texte in Tab-Bereichen
    /// </summary>
    public Config.Datatypes.PrintFormatObject FMainWindow;

    /// <summary>
    ///     defines whether the grids are shown with rows and columns or not
    /// </summary>
    public bool ShowGridMainWindows;

    /// <summary>
    /// The base class constructor runs before this one, so the defaults here replace anything it
    /// set. Subclass constructors in turn override these.
    /// </summary>
    public ParamsUi()
    {
        InitializeDefaultParam();
    }

    /// <summary>
    /// Fields are copied by assignment, so the copy refers to the same format objects as the
    /// source.
    /// </summary>
    public ParamsUi(ParamsUi source) : base(source)
    {
        FLangtext = source.FLangtext;
        FKommentar = source.FKommentar;
        FMainWindow = source.FMainWindow;
        ShowGridMainWindows = source.ShowGridMainWindows;
    }

    private void InitializeDefaultParam()
    {
        // ParamsUiMain sets this back to false after this runs.
        CompressGrafik = true;
        FLangtext = new Config.Datatypes.PrintFormatObject("Langtext", new Font("Arial", 12F),
            Color.Black, 10f, 10f, 6f, 3f,
            2f);
        FKommentar = new Config.Datatypes.PrintFormatObject("Kommentar", new Font("Arial", 10F),
            Color.Black, 10f, 10f, 6f, 3f,
            2f);
        FMainWindow = new Config.Datatypes.PrintFormatObject("Hauptfenster",
            new Font("Segoe UI", 9.5F), Color.Black, 10f, 10f, 6f, 3f, 2f);
        ShowGridMainWindows = false;
    }

    public bool IsEqual(ParamsUi uip)
    {
        return Config.Datatypes.PrintFormatObject.IsEqual(FLangtext, uip.FLangtext) &&
               Config.Datatypes.PrintFormatObject.IsEqual(FKommentar, uip.FKommentar) &&
               Config.Datatypes.PrintFormatObject.IsEqual(FMainWindow, uip.FMainWindow) &&
               ShowGridMainWindows == uip.ShowGridMainWindows;
    }

    /// <summary>
    /// Any difference in fonts, margins or grid lines counts as needing a restart, not just some of
    /// the fields.
    /// </summary>
    public bool RestartNecessary(ParamsUi uip)
    {
        return !IsEqual(uip);
    }
}
