/*
 * Holds the parent form, the billing menu items, three sub-forms and the status and progress
 * widgets of one billing view as public nullable fields, so callers can pass them around as one
 * object. Whoever builds it assigns the fields it needs. CloseSubForms is the only logic.
 */
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.TextBrowser;

namespace AVALibrary.Abrechnung;

public class AbreControlContainer
{
    public AvaForm? Parent;

    // Menu: Abschlagsrechnung
    public ToolStripMenuItem? MenuAbschlagsrechnung;

    // Menu: Einzelrechnung
    public ToolStripMenuItem? MenuEinzelrechnung;

    // Menu: Teilschlussrechnung
    public ToolStripMenuItem? MenuTeilschlussrechnung;

    public ToolStripMenuItem? MenuAmBlChangeHgOg;
    public ToolStripMenuItem? MenuAmBlCollapseExpandTitles;
    public ToolStripMenuItem? MenuAmBlHideEmptyTitles;
    public ToolStripMenuItem? MenuAmBlRemoveEmptyFormulas;
    public ToolStripMenuItem? MenuAmBlRemoveNotUsedPositions;
    public ToolStripMenuItem? MenuAmBlRemoveEmptyComments;
    public ToolStripMenuItem? MenuAmBlSwitchModus;
    public ToolStripMenuItem? MenuAmBlOptions;

    public FormPositionSelection? FormPosSelection;
    public FormPositionOptions? FormPosProperties;
    public FormLangtextView? FormLangtext;
    public AvaStatusLabel? StatusLabel;
    public ToolStripProgressBar? ProgressBar;

    /// <summary>
    /// Skips any sub-form that is null or already disposed, so it can run repeatedly or before any
    /// sub-form exists. Menu items and status widgets are left alone.
    /// </summary>
    public void CloseSubForms()
    {
        if (FormPosSelection is { IsDisposed: false })
            FormPosSelection.Close();

        if (FormPosProperties is { IsDisposed: false })
            FormPosProperties.Close();

        if (FormLangtext is { IsDisposed: false })
            FormLangtext.Close();
    }
}
