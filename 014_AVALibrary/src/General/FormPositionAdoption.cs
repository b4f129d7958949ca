/*
 * A dialog in which the user picks one position in a browser grid and hands it back to the caller
 * through the UpdatePosition event. On Load the browser is first initialized, then wired to the
 * selector, template, filter and count controls from the designer, and finally SetForm restores
 * the saved browser state. The adopt button and a grid double-click set DialogResult to OK and
 * close. FormClosing then stores the browser state and raises UpdatePosition, so subscribers
 * receive the position only after the dialog has begun to close.
 */
using System;
using AVALibrary.LbUi;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Project;

namespace AVALibrary.General;

public partial class FormPositionAdoption : AvaForm
{
    /// <summary>
    /// Copied from the ref constructor argument. Later ref calls replace only this field, not the
    /// caller's variable.
    /// </summary>
    private FormLangtextView _formLangtext;
    private readonly ILvManagement _lvm;

    public FormPositionAdoption(DataControl dc, ILvManagement lvm, ref FormLangtextView formLangtext)
        : base(dc, "WsFormPosAdoption", "", false)
    {
        _formLangtext = formLangtext;
        _lvm = lvm;

        InitializeComponent();
    }

    public event EventHandler<PositionstextEventArgs>? UpdatePosition;


    #region General Functions
    private void SetForm()
    {
        Text = Properties.Resources.FormPositionSelection_HeaderPositionAsTemplate;
        positionstextBrowser.EnableLbSelection = true;
        positionstextBrowser.MultiSelect = false;
        // The state is restored only when one was saved. StoreTemplateLbBrowser writes back into
        // this same object when the form closes.
        if (Dc.ConfigMch.LbTemplateBrowserState != null)
            positionstextBrowser.RestoreBrowserState(false, Dc.ConfigMch.LbTemplateBrowserState, false);
    }
    #endregion

    #region Events

    private void buttonInsert_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void FormPositionAdoption_Load(object sender, EventArgs e)
    {
        // This must run before InitTemplateControls and InitFilterAndInfoControls, and SetForm
        // comes last. That order lets SetForm's EnableLbSelection = true override the false set in
        // the designer.
        positionstextBrowser.InitializeBrowser(Dc, _lvm, LbBrowserMode.PosAdoption, lbSelector, buttonRemoveLb,
            null, _lvm.SelectedLb);

        positionstextBrowser.InitTemplateControls(checkBoxShowDifferentLbs, checkBoxInsertPositionInDifferentLb, checkButtonProjektvorlage,
            textBoxTemplate, buttonRemoveTemplate, Dc.ConfigMch.LbTemplateBrowserState);

        positionstextBrowser.InitFilterAndInfoControls(checkBoxOnlyZPos, textBoxCount, filterControl, buttonSearch, null);

        SetBgImageOnTableLayout(Properties.Resources.posauswahl_uebernehmen);
        SetForm();
    }

    private void SetBgImageOnTableLayout(System.Drawing.Image img)
    {
        if (Dc.ConfigPrg.DisableBackgroundImagesFormMain == false)
        {
            tableLayoutPanelTop.BackgroundImage = DpiLayout.ScaleImage(img, Width);
            tableLayoutPanelTop.BackgroundImageLayout = ImageLayout.Tile;
        }
        else
            tableLayoutPanelTop.BackgroundImage = null;
    }

    private void FormPositionAdoption_FormClosing(object sender, FormClosingEventArgs e)
    {
        StoreTemplateLbBrowser();
        ExternalFormCalls.CloseLangtextForm(this, _formLangtext);
    }

    private void StoreTemplateLbBrowser()
    {
        positionstextBrowser.StoreLbBrowserState(Dc.ConfigMch.LbTemplateBrowserState, false);

        // Closing through buttonClose or the window frame does not set OK. In that case no event
        // is raised, even if a position is selected.
        if (DialogResult == DialogResult.OK && positionstextBrowser.LastSelectedPosition != null)
            UpdatePosition?.Invoke(this, new PositionstextEventArgs(positionstextBrowser.LastSelectedPosition));
    }

    private void leistungsbuchBrowser_DataGridViewDoubleClick(object sender, EventArgsTyped<string> e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonLangtext_Click(object sender, EventArgs e)
    {
        // When the call reports success, navigation keys sent from the long-text window are
        // forwarded to the grid.
        if (ExternalFormCalls.CallLangtextForm(Dc, this, ref _formLangtext, positionstextBrowser.LastSelectedPosition,
            positionstextBrowser.ContentId, positionstextBrowser.Origin, false))
            _formLangtext.SendNavKey += FormLangtextOnSendNavKey;
    }

    private void leistungsbuchBrowser_DataGridViewCellEnter(object sender, EventArgsTyped<Tuple<string, int, ContentOrigin>> e)
    {
        var error = new AvaError("Position laden");

        // Load problems are collected in error and reported after construction, instead of being
        // thrown.
        var ti = new TextIndexClass(e.Value.Item1, true, positionstextBrowser.GetSelectedLbTree(), error);
        error.ShowReportWhenError(Dc, "Fehler beim Laden der Position", false);

        ExternalFormCalls.CallLangtextForm(Dc, this, ref _formLangtext, ti, e.Value.Item2, e.Value.Item3, true);
        // Focus goes back to the grid because the long-text call may activate the other window.
        positionstextBrowser.Focus();
    }

    private void FormLangtextOnSendNavKey(object sender, EventArgsTyped<Keys> e)
    {
        positionstextBrowser.SendKeyToGrid(e.Value);
    }

    private void FormPositionAdoption_KeyDown(object sender, KeyEventArgs e)
    {
        // F4 goes through the button, so the key and a click share one code path.
        if (e.KeyCode == Keys.F4)
            buttonLangtext.PerformClick();
    }
    #endregion

    private void buttonClose_Click(object sender, EventArgs e)
    {
        Close();
    }
}
