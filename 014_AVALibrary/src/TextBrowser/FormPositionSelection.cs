/*
 * Lets the user browse the position texts of a Leistungsbuch in an embedded PositionstextBrowser
 * and insert, create, edit, copy or delete them. The browser control is only built during the
 * asynchronous loading in LoadContentAsync, so public calls that arrive while IsLoading is set are
 * queued and replayed afterwards. An insert flows from the grid selection through
 * InsertSelectedPositions and InsertPosition. In Normal mode it goes on to InsertPositionsToLv and
 * PosInserter, which write into the LV; in ElementPos and SiGePos mode the results are collected
 * and handed out through PositionSelected. Each mode keeps its own browser state object in
 * Dc.ConfigMch, which the form stores and restores around every action. The shared _newPositions
 * list holds the result of the latest insert for status texts and FormMainUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using AVALibrary.General;
using AVALibrary.LbUi;
using AVALibrary.Properties;
using static LanbeVio.Logics.LogicPos;

namespace AVALibrary.TextBrowser;

/// <summary>
/// Modeless selection form; the mode passed in decides whether positions go straight into the LV or
/// are only returned to the caller through events.
/// </summary>
public class FormPositionSelection : AvaForm
{
    /// <summary>
    /// Wird gesetzt wenn die Position durch das Doppelklick der Position in der DataGrid geöffnet wird.
    /// </summary>
    public bool OpenThroughPosEdit;

    /// <summary>
    /// Positions produced by the most recent insert or Zusatz replacement. InsertSelectedPositions
    /// and the FormPositionNew insert handler clear it first, so its Count is the "X positions
    /// inserted" number shown afterwards. The Count is also used to decide whether the parent form
    /// gets the focus back.
    /// </summary>
    private readonly PositionCollection _newPositions = [];

    /// <summary>
    /// Calls made while the form is still loading, kept in arrival order; RunPendingBrowserActions
    /// replays them once LoadContentAsync has finished.
    /// </summary>
    private readonly Queue<Action> _pendingBrowserActions = new();
    /// <summary>
    /// LB the browser opens with; InitData can replace it together with _lvm.
    /// </summary>
    private Leistungsbuch _initialLb;

    /// <summary>
    /// Data set that positions are inserted into and read from; its type also decides the grey-out
    /// flag and whether the LB may be changed.
    /// </summary>
    private ILvManagement _lvm;

    /// <summary>
    /// Verweis auf das "mutter" Formular von dem aus diese Instanz gestartet wurde.
    /// Wird verwendet um bei einzelpositionsauswahl die Positionsauswahl wieder anzuzeigen.
    /// </summary>
    private readonly IPosInsertCallback _parentFormPosInsert;

    /// <summary>
    /// Referenz auf die FormNewPosition im modalen Modus.
    /// </summary>
    private FormPositionNew _fnp;

    /// <summary>
    /// Dieser Modus wird verwendet um die Aktiv verwendeten LBs im Formular zu ändern.
    /// </summary>
    private PosSelectionMode _mode;

    /// <summary>
    /// Verweis auf die FormLangtextView
    /// </summary>
    private FormLangtextView _langtextForm;
    /// <summary>
    /// Unscaled source image for the top panel; RefreshTopBackgroundImageForDpi derives a scaled
    /// copy from it and never disposes it.
    /// </summary>
    private Image _topBackgroundImageSource;

    /// <summary>
    /// Only stores the arguments and wires designer controls; _positionstextBrowser stays null
    /// until CreateContentControlsAsync runs during loading.
    /// </summary>
    public FormPositionSelection(
        DataControl dc,
        ILvManagement lvm,
        Leistungsbuch initialLb,
        IPosInsertCallback parentFormPosInsert,
        PosSelectionMode mode) : base(dc, "WsFormPosAuswahl", "22", true)
    {
        _parentFormPosInsert = parentFormPosInsert;
        _initialLb = initialLb;
        _lvm = lvm;
        InitializeComponent();
        EnableLoading(FormText("LoadingTitle"));
        // Each of the four template option checkboxes collapses or expands its own layout row when
        // its visibility changes, so the top section has no empty gaps.
        checkBoxShowDifferentLbs.VisibleChanged += TemplateOptionVisibleChanged;
        checkBoxInsertPositionInDifferentLb.VisibleChanged += TemplateOptionVisibleChanged;
        checkBoxOnlyZPos.VisibleChanged += TemplateOptionVisibleChanged;
        checkBoxShowOnlyLvPositions.VisibleChanged += TemplateOptionVisibleChanged;
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonSearch,
            Resources.Find_16x16,
            Resources.Find_32x32,
            new Size(16, 16));
        // Kept for LoadContentAsync and SetForm, which build the mode-specific layout and restore
        // the saved state for this mode.
        _mode = mode;
    }

    /// <summary>
    /// Übergabe der Daten
    /// </summary>
    /// <param name="lvm">Der Datensatz</param>
    /// <param name="initialLb">Das zu verwendende LB</param>
    public void InitData(ILvManagement lvm, Leistungsbuch initialLb)
    {
        // The browser may not exist yet, so the whole call, with its arguments, is queued and run
        // again after loading.
        if (IsLoading)
        {
            _pendingBrowserActions.Enqueue(() => InitData(lvm, initialLb));
            return;
        }

        _initialLb = initialLb;
        _lvm = lvm;
        // Only AbreProjectData data sets get the grey-out behaviour; every other ILvManagement
        // turns it off again.
        _positionstextBrowser.GrayOutFolgeUndUngeteilteWithoutEinheit = _lvm is AbreProjectData;
        _positionstextBrowser.InitData(_lvm, _initialLb);
        // The selector may already be disposed while the form is closing; updating it then would
        // throw.
        if (!lbSelector.IsDisposed)
        {
            lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(initialLb));
        }

        // SetForm restores the saved state for the mode before the LB is set; the tree is then
        // rebuilt before the grid, because the grid shows the node chosen in the tree.
        SetForm(_mode);
        _positionstextBrowser.SelectedLeistungsbuch = initialLb;
        _positionstextBrowser.UpdateTreeView();
        _positionstextBrowser.UpdateDataGridView();
    }

    /// <summary>
    /// A new resource manager is created on each call; GetString returns null for a key that is
    /// missing from the form's resources.
    /// </summary>
    private static string FormText(string key)
    {
        return new ComponentResourceManager(typeof(FormPositionSelection)).GetString(key);
    }

    /// <summary>
    /// Builds the browser inside a UI step of the loading context and puts it into row 2 of the
    /// main table, the only row sized by percent. The double-click, cell-enter and LB-changed
    /// handlers are attached here, before any data is loaded.
    /// </summary>
    protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
    {
        await loading.RunUiStepAsync(FormText("LoadingBrowser"), () =>
        {
            _positionstextBrowser = new PositionstextBrowser
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(5),
                Name = "_positionstextBrowser",
                TabIndex = 33
            };
            tableLayoutPanel.SetColumnSpan(_positionstextBrowser, 5);
            tableLayoutPanel.Controls.Add(_positionstextBrowser, 0, 2);
            _positionstextBrowser.DataGridViewDoubleClick += leistungsbuchBrowser_DataGridViewDoubleClick;
            _positionstextBrowser.DataGridViewCellEnter += LBBrowserDataGrid_CellEnter;
            _positionstextBrowser.SelectedLbChanged += GetUpdateSelectedLb;
        });
    }

    /// <summary>
    /// Order matters: the browser must exist before the mode-specific rows are hidden and before
    /// InitializeBrowser gets the selector and template controls. Queued calls are posted with
    /// BeginInvoke, so they run only after the current message has been processed.
    /// </summary>
    protected override async Task LoadContentAsync(AvaLoadingContext loading)
    {
        await CreateContentControlsAsync(loading);
        SetTopBackgroundImage(Resources.posauswahl_normal);
        RestoreTopSectionLayoutDefaults();
        // Normal mode keeps this default browser mode; only ElementPos switches it.
        var lbBrowserMode = LbBrowserMode.PosSelection;
        switch (_mode)
        {
            case PosSelectionMode.Normal:
                break;
            // Element selection uses its own browser mode and header image and hides the "show
            // other LBs" option in row 0.
            case PosSelectionMode.ElementPos:
                lbBrowserMode = LbBrowserMode.PosSelectionElement;
                SetTopBackgroundImage(Resources.posauswahl_element);
                SetTemplateOptionRowVisible(0, false, checkBoxShowDifferentLbs);
                break;
            // SiGe selection collapses the template selection row of the top panel, which also
            // hides the template toggle, text box and remove button, as well as the "insert in
            // other LB" option.
            case PosSelectionMode.SiGePos:
                SetTopSectionRowVisible(1, false);
                SetTemplateOptionRowVisible(1, false,
                    checkBoxInsertPositionInDifferentLb);
                break;
        }
        // Runs after the switch, so the Zusatzposition filter row is shown in Normal and
        // ElementPos mode and hidden in SiGePos mode.
        SetTemplateOptionRowVisible(2, _mode != PosSelectionMode.SiGePos, checkBoxOnlyZPos);

        await loading.RunUiStepAsync(FormText("LoadingData"), () =>
        {
            // The browser takes over the LB selector and its remove button, and opens on
            // _initialLb.
            _positionstextBrowser.InitializeBrowser(Dc, _lvm, lbBrowserMode, lbSelector, buttonRemoveLb, null, _initialLb);
            _positionstextBrowser.GrayOutFolgeUndUngeteilteWithoutEinheit = _lvm is AbreProjectData;
            // Template controls share the mode-specific state object from Dc.ConfigMch, so
            // template choices are saved per mode.
            _positionstextBrowser.InitTemplateControls(checkBoxShowDifferentLbs, checkBoxInsertPositionInDifferentLb,
                checkButtonProjektvorlage, textBoxTemplate, buttonRemoveTemplate, GetLbBrowserStateData());
            _positionstextBrowser.InitFilterAndInfoControls(checkBoxOnlyZPos, textBoxCount, filterControl, buttonSearch,
                statusLabel);
            _positionstextBrowser.DgvDeleteKeyPressed += DeleteKeyPressed;
            _positionstextBrowser.LeaveLeistungsgruppe += PositionstextBrowserOnLeaveLeistungsgruppe;
            _positionstextBrowser.TemplateLoaded += PositionstextBrowserOnTemplateLoaded;
            _positionstextBrowser.SelectedNodeChangeWhilePositionsSelected +=
                PositionstextBrowserOnSelectedNodeChangeWhilePositionsSelected;
            _positionstextBrowser.EnterOnDataGridPressed += PositionstextBrowserOnEnterOnDataGridPressed;
            // Restores the splitter from machine config; FormPositionSelection_FormClosing writes
            // the position back to the same field.
            MachineConfig.LoadSplitterLocation(
                _positionstextBrowser.GetSplitter(),
                ref Dc.ConfigMch.SlFormPosSelection);
        });
        await loading.RunUiStepAsync(FormText("LoadingSelection"), () =>
        {
            SetForm(_mode);
            _positionstextBrowser.UpdateDataGridView();
        });
        // Posted instead of called directly so that the queue is drained after the loading step
        // has returned.
        BeginInvoke(new Action(RunPendingBrowserActions));
    }

    /// <summary>
    /// Runs queued calls in FIFO order. Nothing runs while the form is still loading or already
    /// disposing, and the loop stops as soon as an action disposes the form.
    /// </summary>
    private void RunPendingBrowserActions()
    {
        if (IsDisposed || Disposing || IsLoading)
        {
            return;
        }

        while (_pendingBrowserActions.TryDequeue(out var action) && !IsDisposed && !Disposing)
        {
            action();
        }
    }

    /// <summary>
    /// The browser can still be null here when scaling happens before loading, hence the
    /// null-conditional call. The background is rescaled last because it depends on the final
    /// height of the top panel.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        statusStrip1.AutoSize = true;
        _positionstextBrowser?.NormalizeTreeViewFontFromGrid();
        EnsureLayoutFitsContent();
        RefreshTopBackgroundImageForDpi();
    }

    /// <summary>
    /// Makes each absolute row of the main table tall enough for its content at the current DPI.
    /// Example: baseline 104 and preferred height 120 give row 0 a height of 120; if the top panel
    /// then still misses 6 pixels, the row becomes 126.
    /// </summary>
    private void EnsureLayoutFitsContent()
    {
        if (tableLayoutPanel == null || tableLayoutPanel.IsDisposed)
        {
            return;
        }

        int requiredTopHeight = GetRequiredTopSectionHeight();
        if (tableLayoutPanel.RowStyles.Count > 0
            && tableLayoutPanel.RowStyles[0].SizeType == SizeType.Absolute
            && requiredTopHeight > 0)
        {
            // Only absolute rows are resized; a row sized by percent or AutoSize already adapts on
            // its own.
            tableLayoutPanel.RowStyles[0].Height = requiredTopHeight;
        }

        // Row 1 holds the action bar; both rows are adjusted only when the table has at least two
        // row styles.
        if (tableLayoutPanel.RowStyles.Count > 1)
        {
            int missingTopHeight = AvaForm.GetMissingVerticalSpace(tableLayoutPanelTop);
            if (missingTopHeight > 0 && tableLayoutPanel.RowStyles[0].SizeType == SizeType.Absolute)
            {
                tableLayoutPanel.RowStyles[0].Height += missingTopHeight;
            }

            int missingActionHeight = AvaForm.GetMissingVerticalSpace(tableLayoutPanelActionBar);
            if (missingActionHeight > 0 && tableLayoutPanel.RowStyles[1].SizeType == SizeType.Absolute)
            {
                tableLayoutPanel.RowStyles[1].Height += missingActionHeight;
            }
        }

        // Final pass over the whole table in both directions after the row heights have been
        // fixed.
        EnsureControlContentFits(tableLayoutPanel, fitHeight: true, fitWidth: true);
    }

    /// <summary>
    /// Resets every row to its designer baseline before the mode-specific code hides rows. A row
    /// whose baseline is 0 stays hidden and its control is made invisible as well.
    /// </summary>
    private void RestoreTopSectionLayoutDefaults()
    {
        SetTopSectionRowVisible(1, DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelTop, 1) > 0);
        // Only the four option rows that GetTemplateOptionControl knows are reset; row 4 is the
        // percent filler row.
        for (int i = 0; i < 4 && i < tableLayoutPanelTemplateOptions.RowStyles.Count; i++)
        {
            SetTemplateOptionRowVisible(i, DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelTemplateOptions, i) > 0, GetTemplateOptionControl(i));
        }
    }

    /// <summary>
    /// Out-of-range indexes are ignored. Showing a row gives it the baseline height of row 1, the
    /// template selection row.
    /// </summary>
    private void SetTopSectionRowVisible(int rowIndex, bool visible)
    {
        if (rowIndex < 0 || rowIndex >= tableLayoutPanelTop.RowStyles.Count)
        {
            return;
        }

        tableLayoutPanelTop.RowStyles[rowIndex].Height = visible
            ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelTop, 1)
            : 0;
        // Hiding the row also hides the template controls in it, so they cannot be reached through
        // the tab order.
        if (!visible)
        {
            checkButtonProjektvorlage.Visible = false;
            textBoxTemplate.Visible = false;
            buttonRemoveTemplate.Visible = false;
        }
    }

    /// <summary>
    /// Collapses a template option row to height 0 or gives it back its baseline height. Hiding
    /// also makes the control invisible; showing does not make it visible again.
    /// </summary>
    private void SetTemplateOptionRowVisible(int rowIndex, bool visible, Control? control)
    {
        if (rowIndex < 0 || rowIndex >= tableLayoutPanelTemplateOptions.RowStyles.Count)
        {
            return;
        }

        int height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelTemplateOptions, rowIndex);
        // If a row must be shown but has no baseline height, 26 layout units scaled for this
        // form's DPI are used, the same as the designer's option rows.
        if (visible && height <= 0)
        {
            height = AvaLayout.Scale(26, this);
        }
        tableLayoutPanelTemplateOptions.RowStyles[rowIndex].Height = visible ? height : 0;
        if (!visible && control != null)
        {
            control.Visible = false;
        }
    }

    /// <summary>
    /// Keeps the option rows in step when the browser shows or hides one of the checkboxes.
    /// </summary>
    private void TemplateOptionVisibleChanged(object sender, EventArgs e)
    {
        if (sender is not Control control || tableLayoutPanelTemplateOptions.IsDisposed)
        {
            return;
        }

        var position = tableLayoutPanelTemplateOptions.GetPositionFromControl(control);
        // A negative row means the control is not placed in the options table.
        if (position.Row < 0)
        {
            return;
        }

        // A control that has just become visible is measured first, so the height of its row is
        // taken from an up-to-date size.
        if (control.Visible)
        {
            RefreshDynamicLayout(control, null);
        }
        SetTemplateOptionRowVisible(position.Row, control.Visible, control);
        EnsureLayoutFitsContent();
    }

    /// <summary>
    /// Must match the designer placement in tableLayoutPanelTemplateOptions; any other index has no
    /// control.
    /// </summary>
    private Control? GetTemplateOptionControl(int rowIndex)
    {
        return rowIndex switch
        {
            0 => checkBoxShowDifferentLbs,
            1 => checkBoxInsertPositionInDifferentLb,
            2 => checkBoxOnlyZPos,
            3 => checkBoxShowOnlyLvPositions,
            _ => null
        };
    }

    /// <summary>
    /// Forces a layout pass and measures the preferred height at the current width. The result is
    /// never smaller than the designer baseline of row 0 of the main table.
    /// </summary>
    private int GetRequiredTopSectionHeight()
    {
        tableLayoutPanelTop.PerformLayout();
        var preferredSize = tableLayoutPanelTop.GetPreferredSize(new Size(tableLayoutPanelTop.Width, 0));
        return Math.Max(DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 0), preferredSize.Height);
    }

    /// <summary>
    /// Enter inserts only the row under the cursor. The saved selection is cleared first, so the
    /// rows marked before are not restored afterwards.
    /// </summary>
    private void PositionstextBrowserOnEnterOnDataGridPressed(object? sender, DataGridViewCellEventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);

        StoreLbBrowser();
        GetLbBrowserStateData().ClearSelection(_positionstextBrowser.IsTemplateActive);
        InsertSelectedPositions(true, ae);

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel,
            string.Format(
                Resources.FormPositionSelection_SuccessXPositionsInserted,
                _newPositions.Count),
            Resources.FormPositionSelection_ErrorFailInsertPositions, true);
        _positionstextBrowser.FocusGrid();
    }

    /// <summary>
    /// Fired when the tree node changes while grid rows are still marked. If any marked text would
    /// give a position whose PosIndex is already in the LV, the handler returns at once: there is
    /// no question and no error report.
    /// </summary>
    private void PositionstextBrowserOnSelectedNodeChangeWhilePositionsSelected(object? sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);

        foreach (var textIndex in _positionstextBrowser.SelectedPositionsTextIndexes)
        {
            string ptIndex = null;
            var contentId = 0;
            var origin = ContentOrigin.Normal;
            // Splits the multi-content key into text index, content id and origin; the initial
            // values are overwritten.
            TextIndexMultiContent.GetContent(textIndex, out ptIndex, out contentId, out origin);
            var pt = new Positionstext(new TextIndexClass(ptIndex, true,
                _positionstextBrowser.GetSelectedLbTree(), ae));
            var newPos = _lvm.CreatePosition(_lvm.SelectedHg, _lvm.SelectedOg, _positionstextBrowser.GetSelectedLbTree());
            newPos.UpdatePositionPerPositionstext(pt, _positionstextBrowser.ContentId);

            if (_lvm.Positions.Contains(newPos.PosIndex))
            {
                return;
            }
        }

        // In Normal mode, and unless the question is turned off in program config, a "Yes" inserts
        // the marked rows through the Insert button.
        if (_mode == PosSelectionMode.Normal
            && !Dc.ConfigPrg.DisableInsertSelectedPositionsQuestionDialog
            && AvaMessageBox.Show(Resources.FormPositionSelection_QInsertSelectedPositions,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            buttonInsert.PerformClick();
        }

        ae.ShowReportWhenError(Dc, FormText("ErrorLoadingPositionTexts"), false);
    }

    /// <summary>
    /// Passes the browser's template-loaded signal on to subscribers, with the same sender.
    /// </summary>
    private void PositionstextBrowserOnTemplateLoaded(object? sender, EventArgs e)
    {
        MainFormTitleChanged?.Invoke(sender, e);
    }
    #region Form Methods

    /// <summary>
    /// Handled at form level because KeyPreview is set in the designer, so shortcuts work whichever
    /// control has the focus.
    /// </summary>
    private void FormPositionSelection_KeyDown(object sender, KeyEventArgs e)
    {
        HandleKeys(e.KeyCode, e.Control);
    }

    /// <summary>
    /// Saves the browser state into the config object that belongs to the mode. In Normal mode,
    /// pending text changes are also committed without waiting. Normal and SiGe modes report the LB
    /// in use to the owner.
    /// </summary>
    private void FormPositionSelection_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);

        switch (_mode)
        {
            case PosSelectionMode.Normal:
                // SyncPosChanges is async void: the form keeps closing while the commit is still
                // running.
                SyncPosChanges(ae, false);
                _positionstextBrowser.StoreLbBrowserState(Dc.ConfigMch.LbStandardBrowserState);
                SelectedLbUpdate?.Invoke(this,
                    new EventArgsTyped<Leistungsbuch>(_lvm.SelectedLb));
                break;
            case PosSelectionMode.ElementPos:
                // Only the element state is stored with the active row removed.
                _positionstextBrowser.StoreLbBrowserState(Dc.ConfigMch.LbElementPosBrowserState, true);
                break;
            case PosSelectionMode.SiGePos:
                _positionstextBrowser.StoreLbBrowserState(Dc.ConfigMch.LbSiGePosBrowserState);
                SelectedLbUpdate?.Invoke(this,
                    new EventArgsTyped<Leistungsbuch>(lbSelector.Value));
                break;
        }

        // The Langtext window belongs to this form and is closed with it; the splitter position
        // goes back to the field it was loaded from.
        ExternalFormCalls.CloseLangtextForm(this, _langtextForm);
        MachineConfig.SaveSplitterLocation(_positionstextBrowser.GetSplitter(), out Dc.ConfigMch.SlFormPosSelection);
    }

    /// <summary>
    /// Keeps the source image and derives the DPI-scaled copy from it right away.
    /// </summary>
    private void SetTopBackgroundImage(Image img)
    {
        _topBackgroundImageSource = img;
        RefreshTopBackgroundImageForDpi();
    }

    /// <summary>
    /// Scales the source image to the current height of the top panel and keeps its aspect ratio.
    /// Example: a 800×60 source and a 90 pixel panel give scale 1.5 and a 1200×90 bitmap, which is
    /// then tiled.
    /// </summary>
    private void RefreshTopBackgroundImageForDpi()
    {
        if (tableLayoutPanelTop == null || tableLayoutPanelTop.IsDisposed)
        {
            return;
        }

        // When background images are turned off or no source is set, the panel gets no background
        // at all.
        if (!Dc.ConfigPrg.DisableBackgroundImagesFormMain && _topBackgroundImageSource != null)
        {
            // The previous scaled copy is released before it is replaced, so each DPI change does
            // not keep an extra bitmap.
            DisposeScaledTopBackgroundImage();
            // Both sizes are at least 1, because a collapsed panel of height 0 would otherwise
            // give an invalid bitmap size.
            int targetHeight = Math.Max(1, tableLayoutPanelTop.Height);
            float scale = targetHeight / (float)_topBackgroundImageSource.Height;
            int targetWidth = Math.Max(1, (int)(_topBackgroundImageSource.Width * scale));
            var scaledImage = new Bitmap(targetWidth, targetHeight);
            scaledImage.SetResolution(
                _topBackgroundImageSource.HorizontalResolution,
                _topBackgroundImageSource.VerticalResolution);
            using (var graphics = Graphics.FromImage(scaledImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(
                    _topBackgroundImageSource,
                    0,
                    0,
                    targetWidth,
                    targetHeight);
            }
            tableLayoutPanelTop.BackgroundImage = scaledImage;
            tableLayoutPanelTop.BackgroundImageLayout = ImageLayout.Tile;
        }
        else
        {
            DisposeScaledTopBackgroundImage();
            tableLayoutPanelTop.BackgroundImage = null;
        }
    }

    /// <summary>
    /// Disposes only a copy derived by RefreshTopBackgroundImageForDpi; the source image itself is
    /// never disposed here.
    /// </summary>
    private void DisposeScaledTopBackgroundImage()
    {
        if (tableLayoutPanelTop.BackgroundImage != null
            && tableLayoutPanelTop.BackgroundImage != _topBackgroundImageSource)
        {
            tableLayoutPanelTop.BackgroundImage.Dispose();
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Diese Methode prüft ob die FormPositionNew geöffnet werden darf und ruft diese auf wenn nötig.
    /// </summary>
    /// <param name="e">Die vorbefüllten Positionsdaten (Pos.No == 0) ist reserviert für pos.Browser</param>
    public void CallPosNewEditFromOutside(PositionstextAuswahlEventArgs e, bool edit)
    {
        // Queued during loading like the other public entry points.
        if (IsLoading)
        {
            _pendingBrowserActions.Enqueue(() => CallPosNewEditFromOutside(e, edit));
            return;
        }

        if (e == null)
        {
            return;
        }

        OpenThroughPosEdit = edit;
        var state = GetLbBrowserStateData();
        // If a group is given, the browser only navigates to it; no edit dialog opens.
        if (!string.IsNullOrEmpty(e.Lg))
        {
            state.SelectGroup(e.Lg, e.Ulg, _positionstextBrowser.IsTemplateActive);
            _positionstextBrowser.RestoreBrowserState(true, state, true);
            return;
        }

        if (e.Pt == null)
        {
            return;
        }

        // Navigates to the text's LB and group before the dialog opens, so the grid behind the
        // dialog shows it.
        state.SelectLb(e.Pt.Leistungsbuch.Nummer, e.Pt.Leistungsbuch.Nummer,
            _positionstextBrowser.IsTemplateActive);
        state.SelectGroup(e.Pt.Leistungsgruppe, e.Pt.Unterleistungsgruppe, _positionstextBrowser.IsTemplateActive);
        _positionstextBrowser.RestoreBrowserState(true, state, true);

        // Editing is allowed only for standard positions: in a local LB always, otherwise only
        // with EnableEditStandardPos, and for official LBs only with EnableEditStandardLb as well.
        // Example: official LB, EnableEditStandardPos on, EnableEditStandardLb off → allow is
        // false. For any text that is not a standard position, allow is false.
        var allow =
            edit
            && e.Pt.IsStandardPos
            && (e.Pt.Leistungsbuch.IsLocalLb()
             || (Dc.ConfigPrg.EnableEditStandardPos
              && (Dc.ConfigPrg.EnableEditStandardLb
               || !e.Pt.Leistungsbuch.IsOfficialLb())));
        // For a standard position that may not be edited, the user can stop here or go on with a
        // new position (edit becomes false).
        if (edit && e.Pt.IsStandardPos && !allow)
        {
            if (DialogResult.No == AvaMessageBox.Show(
                    Resources.FormPositionSelection_QStandardPositionNotEditableContinueAsZusatzposition,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            {
                return;
            }

            edit = false;
        }

        // The dialog works on a copy of the text. An edit of a Zusatzposition opens in EditZPos
        // mode; an edit of any other text opens in EditPos mode; everything else opens as NewPos.
        _fnp = new FormPositionNew(Dc, _lvm, new Positionstext(e.Pt),
            edit
               ? (e.Pt.IsZusatzposition
                    ? FormPositionNew.FormMode.EditZPos
                    : FormPositionNew.FormMode.EditPos)
               : FormPositionNew.FormMode.NewPos,
            allow, ref _langtextForm, e.ContentId, e.Pos, ContentOrigin.Normal, null);

        CallFormNeuePosition();
    }

    /// <summary>
    /// Setzt die Formeinstellungen auf den Übergebenen Modus.
    /// </summary>
    private void SetForm(PosSelectionMode lbbMode)
    {
        // Applies a mode: sets title and button text and turns multi-select on. The saved browser
        // state is restored in ElementPos mode always; in Normal and SiGe mode only if the state
        // was saved for the LB that is selected in the LV, so a state from another LB is not
        // applied.
        _mode = lbbMode;
        buttonNewPos.Text = FormText("buttonNewPos.Text");
        _positionstextBrowser.MultiSelect = true;

        #region Positionsauswahldialog für Einzelpositions- bzw Grundtext-Auswahl
        if (_mode == PosSelectionMode.ElementPos)
        {
            Text = Resources.FormPositionSelection_HeaderInsertPosInElement;
            _positionstextBrowser.RestoreBrowserState(true, Dc.ConfigMch.LbElementPosBrowserState);
        }
        #endregion
        #region Positionsauswahldialog für Ein-/Ausbau
        else if (_mode == PosSelectionMode.Normal)
        {
            Text = Resources.FormPositionSelection_HeaderInsertPosInProject;
            if (Dc.ConfigMch.LbStandardBrowserState != null
                && _lvm.SelectedLb != null
                && _lvm.SelectedLb.Nummer == Dc.ConfigMch.LbStandardBrowserState.GetLb(_positionstextBrowser.IsTemplateActive))
            {
                _positionstextBrowser.RestoreBrowserState(true, Dc.ConfigMch.LbStandardBrowserState);
            }
        }
        #endregion
        #region Positionsauswahldialog für SiGe-Auswahl
        else if (_mode == PosSelectionMode.SiGePos)
        {
            Text = Resources.FormPositionSelection_HeaderInsertPosInSiGe;
            if (Dc.ConfigMch.LbSiGePosBrowserState != null
                && _lvm.SelectedLb != null
                && _lvm.SelectedLb.Nummer ==
                Dc.ConfigMch.LbSiGePosBrowserState.GetLb(_positionstextBrowser.IsTemplateActive))
            {
                _positionstextBrowser.RestoreBrowserState(true, Dc.ConfigMch.LbSiGePosBrowserState);
            }
        }
        #endregion
        SetFormControls();
    }

    /// <summary>
    /// Setzt die Formular-Controls
    /// </summary>
    private void SetFormControls()
    {
        // && binds tighter than ||: for an LvProjectData the LB can be changed only while no Og is
        // selected and the LV has no positions. For any other data set it can always be changed.
        _positionstextBrowser.EnableLbSelection = _lvm.SelectedOg == null && _lvm.Positions.Count == 0 ||
                                                    !(_lvm is LvProjectData);
        // All six action buttons need an LB to be shown in the browser.
        buttonNewPos.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
        buttonInsert.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
        buttonEdit.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
        buttonDelete.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
        buttonCopy.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
        buttonLangtext.Enabled = _positionstextBrowser.SelectedLeistungsbuch != null;
    }

    /// <summary>
    /// leistungsbuchBrowser.dataGridView wird neu geladen.
    /// </summary>
    public void RefreshBrowserDataGrid()
    {
        // Takes a snapshot of the state into a new object, not the config object, and reloads tree
        // and grid only if an LB was recorded. Otherwise only the buttons are updated.
        if (IsLoading)
        {
            _pendingBrowserActions.Enqueue(() => RefreshBrowserDataGrid());
            return;
        }

        var state = new LbBrowserState();
        _positionstextBrowser.StoreLbBrowserState(state);
        if (!string.IsNullOrEmpty(state.GetLb(_positionstextBrowser.IsTemplateActive)))
        {
            _positionstextBrowser.UpdateTreeView();
            _positionstextBrowser.RestoreBrowserState(true, state);
            _positionstextBrowser.UpdateDataGridView();
        }

        SetFormControls();
    }


    #endregion

    #region Interface Methods

    #region Button Methods

    /// <summary>
    /// Inserts every marked row. In Normal mode without a live parent options form, this form is
    /// brought to the front; otherwise the saved browser state, with its selection now cleared, is
    /// restored.
    /// </summary>
    private void buttonInsert_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);

        if (_positionstextBrowser.SelectedPositionsTextIndexes.Count > 0)
        {
            StoreLbBrowser();
            InsertSelectedPositions(false, ae);

            if (_mode == PosSelectionMode.Normal
                && (_parentFormPosInsert == null || _parentFormPosInsert.IsFormPosOptionsDisposed()))
            {
                BringToFront();
            }
            else
            {
                _positionstextBrowser.RestoreBrowserState(false, GetLbBrowserStateData());
            }
        }

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel,
            string.Format(Resources.FormPositionSelection_SuccessXPositionsInserted, _newPositions.Count),
            Resources.FormPositionSelection_TitleErrorCollection, false);
        // Gives the focus back to the parent options form, if there is one.
        _parentFormPosInsert?.FocusFormPosOptions();
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Opens the last marked text for editing. Texts that come only from a template, the Template
    /// origin, or a grid LB that differs from the LB chosen in the tree are refused; texts from the
    /// trash bin are refused with a warning.
    /// </summary>
    private void buttonEdit_Click(object sender, EventArgs e)
    {
        var pt = _positionstextBrowser.LastSelectedPosition;
        if (pt == null)
        {
            return;
        }

        if ((!_positionstextBrowser.CurrentTextCol.Contains(pt)
             && _positionstextBrowser.TemplateLbProjektZusatzTextCol.Contains(pt))
            || _positionstextBrowser.Origin == ContentOrigin.Template
            || _positionstextBrowser.SelectedLeistungsbuch != _positionstextBrowser.GetSelectedLbTree())
        {
            FormUtils.ShowMessageBoxError(Resources.FormPositionSelection_ErrorTemplatePosCanNotBeChanged);
            return;
        }

        if (_positionstextBrowser.Origin == ContentOrigin.Deleted)
        {
            FormUtils.ShowMessageBoxWarning(Resources.FormPositionSelection_PositionsInBinCanNotBeEdited);
            return;
        }

        var allow = true;
        // Precedence: (EnableEditStandardPos off and the LB is neither free-form nor local) or
        // (official LB and EnableEditStandardLb off). Project and plain Zusatz texts are never
        // checked. After a "Yes" the dialog opens with allow false.
        if (pt.Herkunft != PosHerkunft.Projektzusatz
         && pt.Herkunft != PosHerkunft.Zusatz
         && (!Dc.ConfigPrg.EnableEditStandardPos && !_positionstextBrowser.SelectedLeistungsbuch.IsFreiFormuliert() && !_positionstextBrowser.SelectedLeistungsbuch.IsLocalLb() ||
              _positionstextBrowser.SelectedLeistungsbuch.IsOfficialLb() && !Dc.ConfigPrg.EnableEditStandardLb))
        {
            if (AvaMessageBox.Show(Resources.FormPositionSelection_QStandardPositionNotEditableContinueAsZusatzposition,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                allow = false;
            }
            else
            {
                return;
            }
        }

        // Only Projektzusatz texts open in EditZPos mode here.
        _fnp = new FormPositionNew(Dc, _lvm, new Positionstext(pt),
            pt.Herkunft == PosHerkunft.Projektzusatz
                   ? FormPositionNew.FormMode.EditZPos
                   : FormPositionNew.FormMode.EditPos,
            allow, ref _langtextForm);
        CallFormNeuePosition();
    }

    private void buttonCopy_Click(object sender, EventArgs e)
    {
        if (_positionstextBrowser.LastSelectedPosition == null)
        {
            return;
        }

        // Copying from a grid LB that differs from the tree LB needs the "insert in other LB"
        // option; the error names that checkbox.
        if (!checkBoxInsertPositionInDifferentLb.Checked
            && _positionstextBrowser.SelectedLeistungsbuch != _positionstextBrowser.GetSelectedLbTree())
        {
            FormUtils.ShowMessageBoxError(
                string.Format(Resources.FormPositionSelection_ForThisOperationXNeedsToBeActivated,
                checkBoxInsertPositionInDifferentLb.Text));
            return;
        }

        // The copy is moved to the LB chosen in the selector, which may differ from the source LB.
        var ptNew = new Positionstext(_positionstextBrowser.LastSelectedPosition) {Leistungsbuch = lbSelector.Value};

        // Template graphics can only be found through the template's path, so the path is passed
        // only for texts with Template origin.
        var templatePath = _positionstextBrowser.Origin == ContentOrigin.Template
                               ? Dc.ProjectTemplate?.GrafikPath
                               : null;
        _fnp = new FormPositionNew(Dc, _lvm, ptNew, FormPositionNew.FormMode.CopyPos, false, ref _langtextForm,
            0, null, _positionstextBrowser.Origin, templatePath);
        _fnp.UpdatePtNew(ptNew);
        StoreLbBrowser();
        CallFormNeuePosition();

        _positionstextBrowser.FocusGrid();
        if (_parentFormPosInsert != null && _newPositions.Count > 0)
        {
            _parentFormPosInsert.FocusFormPosOptions();
        }
    }

    /// <summary>
    /// Deletes the marked texts. Trash-bin entries are removed from the bin. Texts of a non-local
    /// LB that exist only as project or template text lead, after a question, to deleting the LV
    /// positions that use them. Every other text that passes ValidatePosDeletion is deleted as a
    /// text through LogicPos.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        if (_positionstextBrowser.SelectedPositionsTextIndexes.Count == 0)
        {
            return;
        }

        var checkMatchingGse = false;

        if (AvaMessageBox.Show(_positionstextBrowser.SelectedPositionsTextIndexes.Count > 1
                ? string.Format(Resources.FormPositionSelection_QDeleteXSelectedPositions,
                    _positionstextBrowser.SelectedPositionsTextIndexes.Count)
                : string.Format(Resources.FormPositionSelection_QDeletePositionX,
                    _positionstextBrowser.LastSelectedPosition.PrintPosNumber(false)),
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
            == DialogResult.Cancel)
        {
            return;
        }

        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);
        var refreshFormMain = false;
        var deletedPosFromTrashBin = false;

        var deleteLvPositionsPtCol = new PositionstextCollection();
        var deletePositionen = new List<Position>();

        foreach (var textIndex in _positionstextBrowser.SelectedPositionsTextIndexes)
        {
            var pt = PositionstextBrowser.GetPositionstextFromIndex(Dc, _lvm, textIndex,
                _positionstextBrowser.SelectedLeistungsbuch, ae);
            if (pt == null)
            {
                continue;
            }

            // In the trash-bin view the entry is only removed from the bin; no LV position is
            // touched.
            if (_positionstextBrowser.Origin == ContentOrigin.Deleted)
            {
                _lvm.ZusatzpositionenTrashBin.Remove(pt);
                deletedPosFromTrashBin = true;
                checkMatchingGse = true;
                continue;
            }

            if (!ValidatePosDeletion(pt, ae))
            {
                continue;
            }

            // A missing LB on the grid falls back to the text's own LB; if both are missing, the
            // LB counts as not local.
            if (!((_positionstextBrowser.SelectedLeistungsbuch ?? pt.Leistungsbuch)?.IsLocalLb() ?? false))
            {
                if (_positionstextBrowser.Origin == ContentOrigin.Template
                    || pt.Herkunft == PosHerkunft.Projektzusatz && _lvm.Zusatzpositionen.Contains(pt))
                {
                    if (AvaMessageBox.Show(
                            string.Format(
                                Resources.FormPositionSelection_QDeletePosWhichExistOnlyInProjectContinue,
                                pt.PrintPosNumber(false)), ProductConfig.Instance.ProgramName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        continue;
                    }

                    // ToList takes a copy, because the deletion lists are built while iterating
                    // over the LV positions. The positions are only collected here and deleted
                    // after the loop.
                    foreach (var posInLv in _lvm.Positions
                                                .Where(pos => pos.TextIndex == pt.TextIndex)
                                                .ToList())
                    {
                        var deletionList = LogicItemDelete.GetPositionDeletionListMulti(_lvm, [posInLv]);
                        if (deletionList != null && deletionList.Count != 0)
                        {
                            foreach (var deletePos in deletionList)
                            {
                                deletePositionen.Add(deletePos);
                            }

                            refreshFormMain = true;
                        }
                    }

                    // The text itself is not added to the text deletion list; only the LV
                    // positions that use it are deleted.
                    continue;
                }
            }

            deleteLvPositionsPtCol.Add(pt);
        }

        // Deleting a Lg or Ulg text changes the tree labels, so the tree must be rebuilt and not
        // just the grid.
        var refreshTreeviewDueFirstLastText =
            deleteLvPositionsPtCol.Any(pos => pos.Typ == PosTyp.Lg || pos.Typ == PosTyp.Ulg);

        // Stores the state with the active row removed, because that row is about to be deleted.
        StoreLbBrowser(true);

        if (deleteLvPositionsPtCol.Count > 0)
        {
            // Returns the updated text collection for the grid; refreshFormMain receives the out
            // value of this call.
            _positionstextBrowser.CurrentTextCol = LogicPos.DeletePositionstextList(Dc,
                _positionstextBrowser.SelectedLeistungsbuch,
                deleteLvPositionsPtCol,
                _positionstextBrowser.CurrentTextCol, ae, out refreshFormMain, _lvm);
        }

        if (deletePositionen.Count > 0)
        {
            LogicItemDelete.DeletePositionen(deletePositionen, _lvm, ae);
        }

        // After the tree is rebuilt, the group that was selected before is chosen again.
        if (refreshTreeviewDueFirstLastText)
        {
            var selectedLg = _positionstextBrowser.SelectedLeistungsgruppe;
            var selectedUlg = _positionstextBrowser.SelectedUnterLeistungsgruppe;
            _positionstextBrowser.UpdateTreeView();
            _positionstextBrowser.SelectTreeViewNode(_positionstextBrowser.SelectedLeistungsbuch?.Nummer, selectedLg, selectedUlg);
        }
        else if (deletedPosFromTrashBin)
        {
            _positionstextBrowser.UpdateDataGridView();
        }

        // The main form is refreshed around a snapshot of the browser state, so its update does
        // not lose the user's place in the grid.
        if (refreshFormMain)
        {
            FormMainUpdate?.Invoke(this, null);

            var state = new LbBrowserState();
            _positionstextBrowser.StoreLbBrowserState(state, true);
            UpdatePositionstextFormMain?.Invoke(this, new PositionstextEventArgs(_positionstextBrowser.LastSelectedPosition));
            _positionstextBrowser.RestoreBrowserState(true, state);
        }

        // If no text is found any more for the selected group under this LB, the group selection
        // is cleared.
        if (Dc.Ptm.GetPositionstext(_lvm,
                new TextIndexClass(_positionstextBrowser.SelectedLeistungsbuch,
                    _positionstextBrowser.SelectedLeistungsgruppe, "", PosHerkunft.Standard, "", "", "", "", ""), ae,
                true) == null)
        {
            _positionstextBrowser.SelectedLeistungsgruppe = "";
        }

        _positionstextBrowser.FocusGrid();

        // Nothing deleted from the LV or the texts: with no trash-bin removal a warning is shown,
        // otherwise the trash-bin message is shown.
        if (deleteLvPositionsPtCol.Count == 0 && deletePositionen.Count == 0)
        {
            if (!checkMatchingGse)
            {
                ae.OnError(FormText("DeletePositionTexts"), ErrorType.Warning,
                    FormText("NoPositionsDeleted"));
                ae.ShowReportWhenError(Dc,
                    Resources.FormPositionSelection_PositionDeletionNotSuccessful, false);
                return;
            }

            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel,
                FormText("PositionsRemovedFromBin"),
                FormText("ErrorRemovingPositionsFromBin"),
                false);
            return;
        }

        // The count adds both kinds; example: 2 LV positions and 3 texts give 5.
        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel,
            string.Format(Resources.FormPositionSelection_StatusPositionDeletionSuccessfully,
                deletePositionen.Count + deleteLvPositionsPtCol.Count),
            Resources.FormPositionSelection_PositionDeletionNotSuccessful, true);
    }

    /// <summary>
    /// Returns false and records an error when a text may not be deleted: it comes only from a
    /// template, the grid LB differs from the tree LB, it is a local-LB text still used in the LV,
    /// or it is a standard or Ergaenzung text that program config protects.
    /// </summary>
    private bool ValidatePosDeletion(Positionstext pt, AvaError ae)
    {
        if ((!_positionstextBrowser.CurrentTextCol.Contains(pt)
             && _positionstextBrowser.TemplateLbProjektZusatzTextCol.Contains(pt))
            || _positionstextBrowser.GetSelectedLbTree() != _positionstextBrowser.SelectedLeistungsbuch)
        {
            ae.OnError(pt.PrintPrefix(false), ErrorType.Error,
                Resources.FormPositionSelection_ErrorTemplatePosCanNotBeChanged);
            return false;
        }

        // For local LBs a text that an LV position still uses by TextIndex may not be deleted.
        if (((_positionstextBrowser.SelectedLeistungsbuch ?? pt.Leistungsbuch)?.IsLocalLb() ?? false)
            && _lvm.Positions.Any(pos => pos.TextIndex == pt.TextIndex))
        {
            ae.OnError(pt.PrintPrefix(false), ErrorType.Error,
                Resources.StructureIsInUse, pt.PrintPosNumber(false));
            return false;
        }

        if (pt.Herkunft == PosHerkunft.Standard || pt.Herkunft == PosHerkunft.Ergaenzung)
        {
            // Same rule as in buttonEdit_Click: free-form and local LBs are exempt; otherwise
            // EnableEditStandardPos is needed, and for official LBs EnableEditStandardLb as well.
            if (!_positionstextBrowser.SelectedLeistungsbuch.IsFreiFormuliert()
                && !_positionstextBrowser.SelectedLeistungsbuch.IsLocalLb()
                && (!Dc.ConfigPrg.EnableEditStandardPos
                 || _positionstextBrowser.SelectedLeistungsbuch.IsOfficialLb()
                  && !Dc.ConfigPrg.EnableEditStandardLb))
            {
                ae.OnError(pt.PrintPrefix(false), ErrorType.Error,
                    Resources.FormPositionSelection_ErrorStandardposCanNotBeDeleted);
                return false;
            }
        }

        return true;
    }

    private void buttonLangtext_Click(object sender, EventArgs e)
    {
        // The handlers are attached only when CallLangtextForm returns true. Edit and Delete in
        // the Langtext window then click this form's buttons, and its navigation keys are sent on
        // to the grid.
        if (ExternalFormCalls.CallLangtextForm(Dc, this, ref _langtextForm, _positionstextBrowser.LastSelectedPosition,
                _positionstextBrowser.ContentId, _positionstextBrowser.Origin, false))
        {
            _langtextForm.EditPressed += LangtextFormOnEditPressed;
            _langtextForm.DeletePressed += LangtextFormOnRemovePressed;
            _langtextForm.SendNavKey += FormLtOnSendNavKey;
        }
    }

    private void FormLtOnSendNavKey(object? sender, EventArgsTyped<Keys> e)
    {
        _positionstextBrowser.SendKeyToGrid(e.Value);
    }

    private void LangtextFormOnEditPressed(object? sender, EventArgs e)
    {
        buttonEdit.PerformClick();
    }

    private void LangtextFormOnRemovePressed(object? sender, EventArgs e)
    {
        buttonDelete.PerformClick();
    }

    /// <summary>
    /// A new position is prefilled from the last marked text, or else starts empty in the LB shown
    /// in the browser.
    /// </summary>
    private void buttonNewPos_Click(object sender, EventArgs e)
    {
        if (_positionstextBrowser.SelectedLeistungsbuch == null)
        {
            FormUtils.ShowMessageBoxWarning(Resources.FormPositionSelection_LbNeedsToBeSelectedForInsertingPositions);
            return;
        }

        var ptNew = _positionstextBrowser.LastSelectedPosition != null
            ? new Positionstext(_positionstextBrowser.LastSelectedPosition)
            : new Positionstext {Leistungsbuch = _positionstextBrowser.SelectedLeistungsbuch};
        _fnp = new FormPositionNew(Dc, _lvm, ptNew, FormPositionNew.FormMode.NewPos, false, ref _langtextForm);
        CallFormNeuePosition();

        _positionstextBrowser.FocusGrid();
        if (_parentFormPosInsert != null && _newPositions.Count > 0)
        {
            _parentFormPosInsert.FocusFormPosOptions();
        }
    }

    #endregion

    #region Datagrid Methods

    /// <summary>
    /// If the parent's quantity field had the focus, the double-click only selects the clicked row
    /// and clears that flag; nothing is inserted.
    /// </summary>
    private void leistungsbuchBrowser_DataGridViewDoubleClick(object sender, EventArgsTyped<string> e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);

        if (_parentFormPosInsert?.MengeIsFocused == true)
        {
            _parentFormPosInsert.MengeIsFocused = false;
            _positionstextBrowser.SelectedPositionsTextIndexes = new List<string> { e.Value };
            return;
        }

        // Otherwise only the clicked row is inserted, as with Enter, and the result is reported in
        // the status bar.
        if (_positionstextBrowser.LastSelectedPosition != null)
        {
            StoreLbBrowser();
            InsertSelectedPositions(true, ae);

            if (_mode == PosSelectionMode.Normal)
                if (_parentFormPosInsert == null || _parentFormPosInsert.IsFormPosOptionsDisposed())
                {
                    BringToFront();
                }
        }

        if (_parentFormPosInsert != null && _newPositions.Count > 0)
        {
            _parentFormPosInsert.FocusFormPosOptions();
        }

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel,
            string.Format(Resources.FormPositionSelection_SuccessXPositionsInserted,
                _newPositions.Count), Resources.FormPositionSelection_ErrorFailInsertPositions, true);
    }

    /// <summary>
    /// F2 edit, Del or F3 delete, F4 Langtext, F5 or Ctrl+F search, Ctrl+C or Ctrl+K copy, F6 or
    /// Ctrl+Plus on the number pad insert, Ctrl+N or Ctrl+P new. Each button gets the focus before
    /// its click is raised.
    /// </summary>
    private void HandleKeys(Keys keyData, bool controlDown)
    {
        if (keyData == Keys.F2)
        {
            buttonEdit.Focus();
            buttonEdit.PerformClick();
        }
        else if (keyData == Keys.Delete || keyData == Keys.F3)
        {
            buttonDelete.Focus();
            buttonDelete.PerformClick();
        }
        else if (keyData == Keys.F4)
        {
            buttonLangtext.Focus();
            buttonLangtext.PerformClick();
        }
        else if (keyData == Keys.F5 || keyData == Keys.F && controlDown)
        {
            _positionstextBrowser.OpenSearch();
        }
        else if ((keyData == Keys.C || keyData == Keys.K) && controlDown)
        {
            buttonCopy.Focus();
            buttonCopy.PerformClick();
        }
        else if (keyData == Keys.F6 || keyData == Keys.Add && controlDown)
        {
            buttonInsert.Focus();
            buttonInsert.PerformClick();
        }
        else if ((keyData == Keys.N || keyData == Keys.P) && controlDown)
        {
            buttonNewPos.Focus();
            buttonNewPos.PerformClick();
        }
    }

    #endregion

    #region GetPos and deliver it back

    /// <summary>
    /// Writes into the config object of the mode, so a later GetLbBrowserStateData or save on close
    /// sees the stored state.
    /// </summary>
    private void StoreLbBrowser(bool removeActiveRow = false)
    {
        _positionstextBrowser.StoreLbBrowserState(GetLbBrowserStateData(), removeActiveRow);
    }

    /// <summary>
    /// Returns the live config object for the mode, not a copy. Abrechnung has the same value as
    /// Normal and maps to the standard state. Any other value gets a new object that is stored
    /// nowhere.
    /// </summary>
    private LbBrowserState GetLbBrowserStateData()
    {
        return _mode switch
        {
            PosSelectionMode.Normal => Dc.ConfigMch.LbStandardBrowserState,
            PosSelectionMode.ElementPos => Dc.ConfigMch.LbElementPosBrowserState,
            PosSelectionMode.SiGePos => Dc.ConfigMch.LbSiGePosBrowserState,
            _ => new LbBrowserState()
        };
    }

    /// <summary>
    /// Opens the prepared _fnp modally, so _fnp must be set before. It first waits, handling
    /// messages, until the browser is not busy, then saves the state. The insert and update
    /// handlers are attached only for the time the dialog is open.
    /// </summary>
    private void CallFormNeuePosition()
    {
        while (PositionstextBrowser.IsBusy)
        {
            Application.DoEvents();
        }

        StoreLbBrowser();

        try
        {
            _fnp.UpdatePositionstextMainWindow += UpdatePositionstext;
            _fnp.InsertPosition += InsertPositionsToLv;
            _fnp.ShowDialog();
            _fnp.InsertPosition -= InsertPositionsToLv;
            _fnp.UpdatePositionstextMainWindow -= UpdatePositionstext;
        }
        catch (Exception ae)
        {
            // An exception from the dialog is shown in a message box and not thrown on to the
            // caller.
            FormUtils.ShowMessageBoxError(ae.Message);
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Item1 is the multi-content text index, Item2 the content id and Item3 the origin. An empty
    /// index is ignored. Load errors are shown before the Langtext window is updated, and the focus
    /// then goes back to the browser.
    /// </summary>
    private void LBBrowserDataGrid_CellEnter(object sender, EventArgsTyped<Tuple<string, int, ContentOrigin>> e)
    {
        if (e.Value == null || string.IsNullOrEmpty(e.Value.Item1))
        {
            return;
        }

        var ae = new AvaError(FormText("LoadPosition"));
        var pt = new TextIndexClass(e.Value.Item1, true, _positionstextBrowser.GetSelectedLbTree(), ae);
        ae.ShowReportWhenError(Dc, FormText("ErrorLoadingPosition"), false);

        ExternalFormCalls.CallLangtextForm(Dc, this, ref _langtextForm, pt, e.Value.Item2, e.Value.Item3, true);
        _positionstextBrowser.Focus();
    }

    /// <summary>
    /// Updates the buttons and passes the browser's LB change on to the owner.
    /// </summary>
    private void GetUpdateSelectedLb(object sender, EventArgsTyped<Leistungsbuch?> e)
    {
        SetFormControls();
        SelectedLbUpdate?.Invoke(this, new EventArgsTyped<Leistungsbuch?>(_positionstextBrowser.SelectedLeistungsbuch));
    }

    /// <summary>
    /// Entry point for an LB change made outside the form; queued while loading.
    /// </summary>
    public void SetUpdateSelectedLb(object sender, EventArgsTyped<Leistungsbuch?> e)
    {
        if (IsLoading)
        {
            _pendingBrowserActions.Enqueue(() => SetUpdateSelectedLb(sender, e));
            return;
        }

        _positionstextBrowser.UpdateSelectedLb(sender, e);
    }

    /// <summary>
    /// Sperrt das Auswählen von Leistungsbüchern.
    /// </summary>
    public void LockLeistungsbuchSelection()
    {
        if (IsLoading)
        {
            _pendingBrowserActions.Enqueue(LockLeistungsbuchSelection);
            return;
        }

        _positionstextBrowser.LockLeistungsbuchSelection();
    }

    /// <summary>
    /// Called by FormPositionNew after a text is saved. A Lg or Ulg text first rebuilds the tree;
    /// then the browser moves to the text's group and row with origin Normal and content 0. The
    /// owner is notified in every case, also with a null value.
    /// </summary>
    private void UpdatePositionstext(object sender, EventArgsTyped<Positionstext> e)
    {
        if (e.Value != null)
        {
            if (e.Value.Typ == PosTyp.Lg || e.Value.Typ == PosTyp.Ulg)
            {
                _positionstextBrowser.UpdateTreeView();
            }

            var state = new LbBrowserState();
            _positionstextBrowser.StoreLbBrowserState(state);
            state.SelectGroup(e.Value.Leistungsgruppe, e.Value.Unterleistungsgruppe, _positionstextBrowser.IsTemplateActive);
            state.SetActiveTextIndex(new TextIndexMultiContent(e.Value.TextIndex, ContentOrigin.Normal, 0).ToString(), _positionstextBrowser.ScrollingRows, _positionstextBrowser.IsTemplateActive);
            _positionstextBrowser.RestoreBrowserState(true, state);
        }

        UpdatePositionstextFormMain?.Invoke(this, new PositionstextEventArgs(e.Value));
    }

    private void DeleteKeyPressed(object sender, EventArgs e)
    {
        HandleKeys(Keys.Delete, false);
    }

    /// <summary>
    /// Nachfolgende Methoden sind für das einfügen zuständig.
    /// </summary>
    private void InsertSelectedPositions(bool lastSelected, AvaError ae)
    {
        // The LBs already used are read before anything is inserted, so one call gets the same
        // list for every insert.
        var state = GetLbBrowserStateData();
        var insertedPositions = new PositionstextCollection();
        var usedLb = _lvm.Positions.GetUsedLBs();

        _newPositions.Clear();

        if (lastSelected)
        {
            // A false result means the user declined the Zusatz replacement; then there is no
            // refresh and no PositionSelected.
            if (!InsertLastSelected(usedLb, ref insertedPositions, state, ae))
            {
                return;
            }
        }
        else
        {
            InsertAllSelected(usedLb, ref insertedPositions, state, ae);
        }

        // The tree is rebuilt only when something was inserted, since new Lg or Ulg entries can
        // change it.
        if (_newPositions.Count > 0)
        {
            _positionstextBrowser.UpdateTreeView();
            _positionstextBrowser.RestoreBrowserState(true, state);
        }

        // In ElementPos and SiGePos mode nothing is written to the LV here; the owner receives the
        // collected results.
        if (_mode == PosSelectionMode.ElementPos || _mode == PosSelectionMode.SiGePos)
        {
            PositionSelected?.Invoke(this, new PositionstextEventArgs(insertedPositions));
        }
    }

    /// <summary>
    /// Fügt die aktuell ausgewählte Position ein.
    /// </summary>
    private bool InsertLastSelected(LeistungsbuchCollection usedLb, ref PositionstextCollection insertedPositions, LbBrowserState state, AvaError ae)
    {
        // A candidate position is built only to learn the PosIndex and content the text would get,
        // for the Zusatz conflict check.
        var selectedPt = _positionstextBrowser.LastSelectedPosition;
        var newPos = _lvm.CreatePosition(_lvm.SelectedHg, _lvm.SelectedOg, _positionstextBrowser.GetSelectedLbTree());
        newPos.UpdatePositionPerPositionstext(selectedPt, _positionstextBrowser.ContentId);

        var matchingPostionen = new PositionCollection();
        foreach (var position in _lvm.Positions.Where(pos => pos.TextIndex == selectedPt.TextIndex))
        {
            matchingPostionen.Add(position);
        }

        if (IsZusatzConflict(selectedPt, newPos, matchingPostionen))
        {
            return ReplaceZusatzWithStamm(selectedPt, matchingPostionen);
        }

        // The key combines the text index with the browser's current origin and content id, in the
        // format that InsertPosition parses.
        var textIndexMultiContent = new TextIndexMultiContent(selectedPt.TextIndex, _positionstextBrowser.Origin, _positionstextBrowser.ContentId).ToString();
        InsertPosition(textIndexMultiContent, usedLb, ref insertedPositions, ae);
        if (_mode == PosSelectionMode.Normal)
        {
            FormMainUpdate?.Invoke(this, new EventArgsTyped<PositionCollection>(_newPositions));
        }

        // The inserted row is removed from the saved selection, so it is not marked again on
        // restore.
        state.RemoveTextIndexFormSelection(textIndexMultiContent, _positionstextBrowser.IsTemplateActive);

        return true;
    }

    /// <summary>
    /// True only if all hold: the candidate PosIndex is already in the LV, a Zusatzposition exists
    /// for the text, the grid LB equals the tree LB or foreign insert is on, and at least one LV
    /// position with that text has content that differs from the Zusatz content for its content id.
    /// </summary>
    private bool IsZusatzConflict(Positionstext selectedPt, Position newPos, PositionCollection affectedPositions)
    {
        if (_lvm.Positions.Contains(newPos.PosIndex)
         && _lvm.Zusatzpositionen.Contains(selectedPt.TextIndex)
         && (_positionstextBrowser.SelectedLeistungsbuch == _positionstextBrowser.GetSelectedLbTree()
          || _positionstextBrowser.ForeignLbInsert)
         && affectedPositions.Any(pos => !selectedPt.GetContentObject(pos.ContentId).IsEqual(_lvm.Zusatzpositionen[selectedPt.TextIndex].GetContentObject(pos.ContentId), new IRefItem(pos))))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces the Zusatz content of LV positions with the selected standard text and returns
    /// false if the user cancels. With one affected position a Yes/No question is asked; with more,
    /// FormReplaceByStamm lets the user pick which ones, and picking none also counts as cancel.
    /// </summary>
    private bool ReplaceZusatzWithStamm(Positionstext selectedPt, PositionCollection affectedPositions)
    {
        PositionCollection positionsToReplace;
        if (affectedPositions.Count <= 1)
        {
            if (AvaMessageBox.Show(Resources.FormPositionSelection_ReplaceZTextWithStamm,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return false;
            }

            positionsToReplace = affectedPositions;
        }
        else
        {
            using var zChoice = new FormReplaceByStamm(Dc, affectedPositions);
            if (zChoice.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            positionsToReplace = zChoice.SelectedPositionsToReplace;
            if (positionsToReplace.Count == 0)
            {
                return false;
            }
        }

        // Unless the source is the trash bin itself, the old contents are first put into the trash
        // bin so they can be brought back.
        if (_positionstextBrowser.Origin != ContentOrigin.Deleted)
        {
            foreach (var matchingPos in positionsToReplace)
            {
                LogicItemDelete.PutPosInTrashBin(_lvm, matchingPos.TextIndex, matchingPos.ContentId);
            }
        }

        // Positions already in _newPositions are skipped, so none is updated twice.
        foreach (var matchingPos in positionsToReplace.Where(p => !_newPositions.Contains(p)))
        {
            _newPositions.Add(matchingPos);
            matchingPos.UpdateByTextIndex(selectedPt);
            matchingPos.ContentId = _positionstextBrowser.ContentId;
            var selectedContent = selectedPt.GetContentObject(matchingPos.ContentId);
            matchingPos.Stichwort = selectedContent.Kurztext;
            matchingPos.UpdatePositionsLuecken(selectedPt);
        }

        // Partial replacement: the Zusatz text stays for the positions not chosen and takes over
        // the selected content. Example: 3 affected and 2 chosen leads here.
        if (positionsToReplace.Count < affectedPositions.Count
         && _lvm.Zusatzpositionen.Contains(selectedPt.TextIndex))
        {
            _lvm.Zusatzpositionen[selectedPt.TextIndex].SetContent(selectedPt.GetContentObject(_positionstextBrowser.ContentId), _positionstextBrowser.ContentId);
        }

        // When every affected position was replaced, the Zusatz entry is removed; if the selected
        // text is itself a Zusatzposition, a copy of it is added back as Projektzusatz.
        if (positionsToReplace.Count == affectedPositions.Count)
        {
            _lvm.Zusatzpositionen.Remove(selectedPt);
            if (selectedPt.IsZusatzposition)
            {
                var adoptedPt = new Positionstext(selectedPt) {Herkunft = PosHerkunft.Projektzusatz};
                _lvm.Zusatzpositionen.Add(adoptedPt);
            }
        }

        // Only the last replaced position is sent to the main form.
        FormMainUpdate?.Invoke(this, new EventArgsTyped<PositionCollection>(new PositionCollection {_newPositions.LastOrDefault()}));
        return true;
    }

    /// <summary>
    /// Inserts every marked key one after the other and then clears the saved selection. The main
    /// form gets only LeistungsPositions with a unit set, or all new positions if none has one.
    /// Example: 3 new positions, 1 with a unit, so only that one is sent.
    /// </summary>
    private void InsertAllSelected(LeistungsbuchCollection usedLb, ref PositionstextCollection insertedPositions, LbBrowserState state, AvaError ae)
    {
        foreach (var textIndexMulti in _positionstextBrowser.SelectedPositionsTextIndexes)
        {
            InsertPosition(textIndexMulti, usedLb, ref insertedPositions, ae);
        }

        state.ClearSelection(_positionstextBrowser.IsTemplateActive);

        if (FormMainUpdate != null && _newPositions.Count > 0)
        {
            var posToUpdate = new PositionCollection(
                _newPositions.Where(x => x is LeistungsPosition
                                      && EinheitClass.IsSet(x.Einheit)).ToList());

            FormMainUpdate(this,
                new EventArgsTyped<PositionCollection>(posToUpdate.Count > 0
                    ? posToUpdate
                    : _newPositions));
        }
    }

    /// <summary>
    ///     Fügt die Position in eine EventArg-Array ein, welche dann an den Event gesendet wird.
    /// </summary>
    private void InsertPosition(string textIndexMultiContent, LeistungsbuchCollection usedLbs,
        ref PositionstextCollection insertedPositions, AvaError ae)
    {
        // Parses the multi-content key and loads the text from the LB chosen in the tree.
        string ptIndex = null;
        var contentId = 0;
        var origin = ContentOrigin.Normal;
        TextIndexMultiContent.GetContent(textIndexMultiContent, out ptIndex, out contentId, out origin);
        var pt = new Positionstext(new TextIndexClass(ptIndex, true,
            _positionstextBrowser.GetSelectedLbTree(), ae));

        // Normal mode inserts at once as a one-element list; the other modes only build the
        // position, using the project template if one is active.
        if (_mode == PosSelectionMode.Normal)
        {
            List<PositionstextAuswahlEventArgs> eventArgs =
            [
                new(pt, contentId, origin, null, usedLbs)
            ];
            InsertPositionsToLv(eventArgs, ae);
        }
        else if (_mode == PosSelectionMode.ElementPos || _mode == PosSelectionMode.SiGePos)
        {
            var logic = new PosInserter(Dc, _lvm, ae, _positionstextBrowser.IsTemplateActive ? Dc.ProjectTemplate : null);
            insertedPositions.Add(logic.MakePositionFromPositionFromBrowser(pt, origin, contentId));
        }
    }

    /// <summary>
    /// Bereitet die zu Inserierende Position vor und ruft dann die Methode
    /// zum Inserieren auf.
    /// </summary>
    /// <remarks> Das überladene Event enthält eine separat angefertigte Liste,
    /// die bereits die StandardOg-Einträge beinhaltet (auf Bereichsseite ist dies
    /// nicht gewünscht). </remarks>
    private void InsertPositionsToLv(object? sender, List<PositionstextAuswahlEventArgs> e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);
        _newPositions.Clear();
        InsertPositionsToLv(e, ae);
        ae.ShowReportWhenError(Dc, Resources.FormPositionSelection_ErrorFailInsertPositions, true);

        var state = new LbBrowserState();
        _positionstextBrowser.StoreLbBrowserState(state);

        if (_newPositions.Any(pos => pos.Typ == PosTyp.Ulg || pos.Typ == PosTyp.Lg))
        {
            _positionstextBrowser.UpdateTreeView();
        }

        _positionstextBrowser.RestoreBrowserState(true, state);

        if (FormMainUpdate != null && _newPositions.Count > 0)
        {
            FormMainUpdate.Invoke(this, new EventArgsTyped<PositionCollection>(_newPositions));
        }
    }

    /// <summary>
    /// Core insert into the LV; returns at once for an empty list. The insert itself does not raise
    /// FormMainUpdate; its callers do.
    /// </summary>
    private void InsertPositionsToLv(List<PositionstextAuswahlEventArgs> e, AvaError ae)
    {
        var pte = e.FirstOrDefault();
        if (pte == null)
        {
            return; // Keine Position(en) angegeben
        }

        // The target LB is the one chosen in the tree. With foreign insert it is the LB of the
        // selected Og instead, falling back to the LV's LB. If the grid shows no LB, it is set
        // from the first text.
        var selectedLb = _positionstextBrowser.GetSelectedLbTree();
        if (_positionstextBrowser.ForeignLbInsert)
        {
            selectedLb = _lvm.SelectedOg?.Leistungsbuch ?? _lvm.SelectedLb;
        }
        else if (_positionstextBrowser.SelectedLeistungsbuch == null)
        {
            _positionstextBrowser.UpdateSelectedLb(this, new EventArgsTyped<Leistungsbuch?>(pte.Pt.Leistungsbuch));
        }

        if (ValidatePosInsert(ae))
        {
            var logic = new PosInserter(Dc, _lvm, ae, _positionstextBrowser.IsTemplateActive ? Dc.ProjectTemplate : null);

            // PosInserter calls these prompts when it needs the user's choice; Cancel returns
            // null.
            logic.MehrfachpositionPrompt = (basePos, suggestedMfv) =>
            {
                using var fmi = new FormInsertMehrfach(Dc, basePos, suggestedMfv, _lvm.Positions);
                return fmi.ShowDialog() == DialogResult.OK ? fmi.Result : null;
            };
            logic.VorlagelueckenPrompt = templatePos =>
            {
                using var fmi = new FormInsertMehrfach(Dc, templatePos);
                return fmi.ShowDialog() == DialogResult.OK ? fmi.Result : null;
            };

            foreach (var ptAuswahlEvent in e)
            {
                foreach (var pos in logic.InsertPositionFromBrowser(_lvm, ptAuswahlEvent.Pt,
                             _lvm.SelectedHg, _lvm.SelectedOg, selectedLb, ptAuswahlEvent.UsedLbs,
                             KostengruppenManager.SelectedKg?.Index ?? "", _lvm.SelectedLt?.Index ?? "",
                             _lvm.GetUnitedOg(_lvm.SelectedHg),
                             ptAuswahlEvent.ContentId, Dc.SelectedTaxId, ptAuswahlEvent.Origin))
                {
                    // Several event entries can give the same position, so duplicates are skipped.
                    if (!_newPositions.Contains(pos))
                    {
                        _newPositions.Add(pos);
                    }
                }

                // Once the user cancels a prompt, the remaining entries are not inserted.
                if (logic.CancelledByUser)
                {
                    break;
                }
            }

            if (_newPositions.Count > 0)
            {
                SetUpdateSelectedLb(this, new EventArgsTyped<Leistungsbuch?>(selectedLb));
            }

            // The status bar names the position for a single insert and shows the count otherwise,
            // 0 included.
            statusLabel.Text = _newPositions.Count == 1
                ? string.Format(Resources.FormPositionSelection_PositionXInsertedIntoLv,
                    _newPositions[0].PrintPosNumber(false))
                : string.Format(Resources.FormPositionSelection_XPositionsInsertedIntoLv,
                    _newPositions.Count);
        }
    }

    /// <summary>
    /// Inserting is refused while a Hg is selected without an Og; with no Hg it is allowed.
    /// </summary>
    private bool ValidatePosInsert(AvaError ae)
    {
        if (_lvm.SelectedHg != null && _lvm.SelectedOg == null)
        {
            ae.OnError(FormText("InsertPositions"), ErrorType.Error,
                FormText("ObergruppeRequiredForInsertion"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Da die FormPositionAuswahl eine von DbBase unabhängige LeistungsbuchCollection enthält,
    /// müssen Änderungen an den Positionstexten bzw. an Langtexten dieser Collection übergeben werden,
    /// wenn die Form geschlossen wird (Event FormClosing) bzw. der TreeView oder die LB-Auswahl sich ändert (Datenverlust!).
    /// </summary>
    private void PositionstextBrowserOnLeaveLeistungsgruppe(object sender, EventArgsTyped<string> e)
    {
        var ae = new AvaError(Resources.FormPositionSelection_TitleErrorCollection);
        // Commits the text changes whenever the browser leaves a group; onlyFatal is true here,
        // but false when the form closes.
        SyncPosChanges(ae, true);
    }

    /// <summary>
    /// The caller does not wait for the commit. An exception thrown by it is caught here and shown
    /// in a message box; errors recorded in ae are shown here once the commit has finished.
    /// </summary>
    private async void SyncPosChanges(AvaError ae, bool onlyFatal)
    {
        try
        {
            // The commit runs in the background; the form stays usable while it is awaited.
            await Dc.Ptm.CommitPositionstextChanges(ae);
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }
        // Runs also after a caught exception, so errors collected before the failure are still
        // shown.
        ae.ShowReportWhenError(Dc, FormText("ErrorSavingTexts"), onlyFatal);
    }

    #endregion

    /// <summary>
    /// Aktualisiert die Sicht (nur im Projekt enthaltene Positionen anzeigen oder nicht)
    /// </summary>
    private void CheckBoxShowOnlyLvPositions_CheckedChanged(object sender, EventArgs e)
    {
        // The filter affects both tree and grid, so both are reloaded.
        _positionstextBrowser.ShowContainedInProject = checkBoxShowOnlyLvPositions.Checked;
        _positionstextBrowser.UpdateTreeView();
        _positionstextBrowser.UpdateDataGridView();
    }
    #endregion

    /// <summary>
    /// Raised with newly inserted or replaced positions, and with null after deletions that touch
    /// the LV.
    /// </summary>
    public event EventHandler<EventArgsTyped<PositionCollection>> FormMainUpdate;
    /// <summary>
    /// Raised after a text was edited or deleted so the main form can show the new text.
    /// </summary>
    public event EventHandler<PositionstextEventArgs> UpdatePositionstextFormMain;
    /// <summary>
    /// Raised only in ElementPos and SiGePos mode, with the positions built from the selection.
    /// </summary>
    public event EventHandler<PositionstextEventArgs> PositionSelected;
    /// <summary>
    /// Raised when the browser's LB changes and, in Normal and SiGe mode, when the form closes.
    /// </summary>
    public event EventHandler<EventArgsTyped<Leistungsbuch?>> SelectedLbUpdate;
    /// <summary>
    /// Passes the template-loaded signal from the browser on to the owner.
    /// </summary>
    public event EventHandler MainFormTitleChanged;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Created in CreateContentControlsAsync and not by InitializeComponent, so it is null until
    /// loading has run.
    /// </summary>
    private PositionstextBrowser _positionstextBrowser;
    private FolderBrowserDialog openProjectBrowserMain;
    private AvaButton buttonLangtext;
    private AvaButton buttonClose;
    private AvaButton buttonInsert;
    private LbSelector lbSelector;
    private AbisTextBox textBoxTemplate;
    private AvaButton buttonRemoveLb;
    private AvaButton buttonRemoveTemplate;
    private CheckBox checkBoxInsertPositionInDifferentLb;
    private AvaToggleButton checkButtonProjektvorlage;
    private CheckBox checkBoxShowDifferentLbs;
    private AbisTextBox textBoxCount;
    private FilterControl filterControl;
    private TableLayoutPanel tableLayoutPanelTop;
    private Panel panelTemplateSelection;
    private AvaButton buttonEdit;
    private AvaButton buttonNewPos;
    private AvaButton buttonDelete;
    private AvaButton buttonCopy;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private TableLayoutPanel tableLayoutPanelTemplateOptions;
    private CheckBox checkBoxOnlyZPos;
    private TableLayoutPanel tableLayoutPanel;
    private TableLayoutPanel tableLayoutPanelButtonControls;
    private AvaButton buttonSearch;
    private AvaStatusStrip statusStrip1;
    private AvaStatusLabel statusLabel;
    private CheckBox checkBoxShowOnlyLvPositions;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPositionSelection));
            this.openProjectBrowserMain = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonLangtext = new LanbeVio.UiControls.AvaButton();
            this.buttonClose = new LanbeVio.UiControls.AvaButton();
            this.buttonInsert = new LanbeVio.UiControls.AvaButton();
            this.lbSelector = new AVALibrary.LbUi.LbSelector();
            this.textBoxTemplate = new LanbeVio.UiControls.AbisTextBox();
            this.buttonRemoveLb = new LanbeVio.UiControls.AvaButton();
            this.buttonRemoveTemplate = new LanbeVio.UiControls.AvaButton();
            this.checkBoxInsertPositionInDifferentLb = new System.Windows.Forms.CheckBox();
            this.checkButtonProjektvorlage = new LanbeVio.UiControls.AvaToggleButton();
            this.checkBoxShowDifferentLbs = new System.Windows.Forms.CheckBox();
            this.textBoxCount = new LanbeVio.UiControls.AbisTextBox();
            this.filterControl = new LanbeVio.UiControls.FilterControl();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.panelTemplateSelection = new System.Windows.Forms.Panel();
            this.tableLayoutPanelButtonControls = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNewPos = new LanbeVio.UiControls.AvaButton();
            this.buttonCopy = new LanbeVio.UiControls.AvaButton();
            this.buttonDelete = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanelTemplateOptions = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOnlyZPos = new System.Windows.Forms.CheckBox();
            this.checkBoxShowOnlyLvPositions = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEdit = new LanbeVio.UiControls.AvaButton();
            this.buttonSearch = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusStrip1 = new LanbeVio.UiControls.AvaStatusStrip();
            this.statusLabel = new LanbeVio.UiControls.AvaStatusLabel();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTemplateSelection.SuspendLayout();
            this.tableLayoutPanelButtonControls.SuspendLayout();
            this.tableLayoutPanelTemplateOptions.SuspendLayout();
            this.tableLayoutPanelActionBar.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openProjectBrowserMain
            // 
            this.openProjectBrowserMain.ShowNewFolderButton = false;
            // 
            // buttonLangtext
            // 
            this.buttonLangtext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonLangtext.Location = new System.Drawing.Point(321, 3);
            this.buttonLangtext.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonLangtext.Name = "buttonLangtext";
            this.buttonLangtext.TabIndex = 25;
            this.buttonLangtext.Text = " Langtext";
            this.buttonLangtext.UseVisualStyleBackColor = true;
            this.buttonLangtext.Click += new System.EventHandler(this.buttonLangtext_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonClose.Location = new System.Drawing.Point(109, 3);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 22;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonInsert.Location = new System.Drawing.Point(3, 3);
            this.buttonInsert.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.TabIndex = 21;
            this.buttonInsert.Text = "Einfügen";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // lbSelector
            // 
            this.tableLayoutPanelTop.SetColumnSpan(this.lbSelector, 2);
            this.lbSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSelector.Location = new System.Drawing.Point(3, 3);
            this.lbSelector.Name = "lbSelector";
            this.lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.Full;
            this.lbSelector.Size = new System.Drawing.Size(409, 24);
            this.lbSelector.TabIndex = 41;
            // 
            // textBoxTemplate
            // 
            this.textBoxTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxTemplate.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxTemplate.Location = new System.Drawing.Point(149, 3);
            this.textBoxTemplate.Name = "textBoxTemplate";
            this.textBoxTemplate.ReadOnly = true;
            this.textBoxTemplate.Size = new System.Drawing.Size(263, 24);
            this.textBoxTemplate.TabIndex = 40;
            // 
            // buttonRemoveLb
            // 
            this.buttonRemoveLb.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRemoveLb.Location = new System.Drawing.Point(417, 3);
            this.buttonRemoveLb.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonRemoveLb.Name = "buttonRemoveLb";
            this.buttonRemoveLb.Role = LanbeVio.UiControls.ButtonRole.Danger;
            this.buttonRemoveLb.Size = new System.Drawing.Size(32, 24);
            this.buttonRemoveLb.TabIndex = 43;
            this.buttonRemoveLb.Text = "x";
            this.buttonRemoveLb.UseVisualStyleBackColor = true;
            this.buttonRemoveLb.Visible = false;
            // 
            // buttonRemoveTemplate
            // 
            this.buttonRemoveTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRemoveTemplate.Location = new System.Drawing.Point(417, 33);
            this.buttonRemoveTemplate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonRemoveTemplate.Name = "buttonRemoveTemplate";
            this.buttonRemoveTemplate.Role = LanbeVio.UiControls.ButtonRole.Danger;
            this.buttonRemoveTemplate.Size = new System.Drawing.Size(32, 24);
            this.buttonRemoveTemplate.TabIndex = 42;
            this.buttonRemoveTemplate.Text = "x";
            this.buttonRemoveTemplate.UseVisualStyleBackColor = true;
            this.buttonRemoveTemplate.Visible = false;
            // 
            // checkBoxInsertPositionInDifferentLb
            // 
            this.checkBoxInsertPositionInDifferentLb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxInsertPositionInDifferentLb.AutoSize = true;
            this.checkBoxInsertPositionInDifferentLb.Location = new System.Drawing.Point(3, 26);
            this.checkBoxInsertPositionInDifferentLb.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxInsertPositionInDifferentLb.Name = "checkBoxInsertPositionInDifferentLb";
            this.checkBoxInsertPositionInDifferentLb.Size = new System.Drawing.Size(171, 26);
            this.checkBoxInsertPositionInDifferentLb.TabIndex = 46;
            this.checkBoxInsertPositionInDifferentLb.Text = "LB beim Einfügen anpassen";
            this.checkBoxInsertPositionInDifferentLb.UseVisualStyleBackColor = true;
            this.checkBoxInsertPositionInDifferentLb.Visible = false;
            // 
            // checkButtonProjektvorlage
            // 
            this.checkButtonProjektvorlage.Location = new System.Drawing.Point(3, 3);
            this.checkButtonProjektvorlage.Margin = new System.Windows.Forms.Padding(3);
            this.checkButtonProjektvorlage.Name = "checkButtonProjektvorlage";
            this.checkButtonProjektvorlage.Role = LanbeVio.UiControls.ButtonRole.Toggle;
            this.checkButtonProjektvorlage.Size = new System.Drawing.Size(140, 24);
            this.checkButtonProjektvorlage.TabIndex = 44;
            this.checkButtonProjektvorlage.Text = "Projektvorlage";
            this.checkButtonProjektvorlage.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowDifferentLbs
            // 
            this.checkBoxShowDifferentLbs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxShowDifferentLbs.AutoSize = true;
            this.checkBoxShowDifferentLbs.Location = new System.Drawing.Point(3, 0);
            this.checkBoxShowDifferentLbs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxShowDifferentLbs.Name = "checkBoxShowDifferentLbs";
            this.checkBoxShowDifferentLbs.Size = new System.Drawing.Size(178, 26);
            this.checkBoxShowDifferentLbs.TabIndex = 45;
            this.checkBoxShowDifferentLbs.Text = "Zeige Positionen anderer LBs";
            this.checkBoxShowDifferentLbs.UseVisualStyleBackColor = true;
            this.checkBoxShowDifferentLbs.Visible = false;
            // 
            // textBoxCount
            // 
            this.textBoxCount.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxCount.Location = new System.Drawing.Point(689, 3);
            this.textBoxCount.Name = "textBoxCount";
            this.textBoxCount.ReadOnly = true;
            this.textBoxCount.Size = new System.Drawing.Size(144, 24);
            this.textBoxCount.TabIndex = 47;
            // 
            // filterControl
            // 
            this.filterControl.ButtonNextEnabled = false;
            this.filterControl.Delay = 3000;
            this.filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterControl.Location = new System.Drawing.Point(469, 3);
            this.filterControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.filterControl.Name = "filterControl";
            this.filterControl.Size = new System.Drawing.Size(212, 1);
            this.filterControl.TabIndex = 48;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 5;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelTop.Controls.Add(this.lbSelector, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTemplateSelection, 0, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonRemoveTemplate, 2, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonRemoveLb, 2, 0);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelButtonControls, 4, 0);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelTemplateOptions, 3, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 3;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(838, 104);
            this.tableLayoutPanelTop.TabIndex = 49;
            // 
            // panelTemplateSelection
            // 
            this.panelTemplateSelection.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTop.SetColumnSpan(this.panelTemplateSelection, 2);
            this.panelTemplateSelection.Controls.Add(this.checkButtonProjektvorlage);
            this.panelTemplateSelection.Controls.Add(this.textBoxTemplate);
            this.panelTemplateSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTemplateSelection.Location = new System.Drawing.Point(0, 30);
            this.panelTemplateSelection.Margin = new System.Windows.Forms.Padding(0);
            this.panelTemplateSelection.Name = "panelTemplateSelection";
            this.panelTemplateSelection.Size = new System.Drawing.Size(415, 30);
            this.panelTemplateSelection.TabIndex = 52;
            // 
            // tableLayoutPanelButtonControls
            // 
            this.tableLayoutPanelButtonControls.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelButtonControls.ColumnCount = 1;
            this.tableLayoutPanelButtonControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonControls.Controls.Add(this.buttonNewPos, 0, 0);
            this.tableLayoutPanelButtonControls.Controls.Add(this.buttonCopy, 0, 1);
            this.tableLayoutPanelButtonControls.Controls.Add(this.buttonDelete, 0, 2);
            this.tableLayoutPanelButtonControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtonControls.Location = new System.Drawing.Point(663, 0);
            this.tableLayoutPanelButtonControls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButtonControls.Name = "tableLayoutPanelButtonControls";
            this.tableLayoutPanelButtonControls.RowCount = 4;
            this.tableLayoutPanelTop.SetRowSpan(this.tableLayoutPanelButtonControls, 3);
            this.tableLayoutPanelButtonControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelButtonControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelButtonControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelButtonControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtonControls.Size = new System.Drawing.Size(175, 104);
            this.tableLayoutPanelButtonControls.TabIndex = 35;
            // 
            // buttonNewPos
            // 
            this.buttonNewPos.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonNewPos.Location = new System.Drawing.Point(75, 3);
            this.buttonNewPos.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonNewPos.Name = "buttonNewPos";
            this.buttonNewPos.Size = new System.Drawing.Size(100, 24);
            this.buttonNewPos.TabIndex = 30;
            this.buttonNewPos.Text = resources.GetString("buttonNewPos.Text");
            this.buttonNewPos.UseVisualStyleBackColor = true;
            this.buttonNewPos.Click += new System.EventHandler(this.buttonNewPos_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopy.Location = new System.Drawing.Point(75, 33);
            this.buttonCopy.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(100, 24);
            this.buttonCopy.TabIndex = 34;
            this.buttonCopy.Text = "Kopieren ...";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonDelete.Location = new System.Drawing.Point(75, 63);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 24);
            this.buttonDelete.TabIndex = 24;
            this.buttonDelete.Text = "Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // tableLayoutPanelTemplateOptions
            // 
            this.tableLayoutPanelTemplateOptions.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTemplateOptions.ColumnCount = 1;
            this.tableLayoutPanelTemplateOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTemplateOptions.Controls.Add(this.checkBoxOnlyZPos, 0, 2);
            this.tableLayoutPanelTemplateOptions.Controls.Add(this.checkBoxInsertPositionInDifferentLb, 0, 1);
            this.tableLayoutPanelTemplateOptions.Controls.Add(this.checkBoxShowDifferentLbs, 0, 0);
            this.tableLayoutPanelTemplateOptions.Controls.Add(this.checkBoxShowOnlyLvPositions, 0, 3);
            this.tableLayoutPanelTemplateOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTemplateOptions.Location = new System.Drawing.Point(453, 0);
            this.tableLayoutPanelTemplateOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTemplateOptions.Name = "tableLayoutPanelTemplateOptions";
            this.tableLayoutPanelTemplateOptions.RowCount = 5;
            this.tableLayoutPanelTop.SetRowSpan(this.tableLayoutPanelTemplateOptions, 3);
            this.tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTemplateOptions.Size = new System.Drawing.Size(210, 104);
            this.tableLayoutPanelTemplateOptions.TabIndex = 51;
            // 
            // checkBoxOnlyZPos
            // 
            this.checkBoxOnlyZPos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxOnlyZPos.AutoSize = true;
            this.checkBoxOnlyZPos.Location = new System.Drawing.Point(3, 52);
            this.checkBoxOnlyZPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxOnlyZPos.Name = "checkBoxOnlyZPos";
            this.checkBoxOnlyZPos.Size = new System.Drawing.Size(139, 26);
            this.checkBoxOnlyZPos.TabIndex = 47;
            this.checkBoxOnlyZPos.Text = "Nur Zusatzpositionen";
            this.checkBoxOnlyZPos.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowOnlyLvPositions
            // 
            this.checkBoxShowOnlyLvPositions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxShowOnlyLvPositions.AutoSize = true;
            this.checkBoxShowOnlyLvPositions.Location = new System.Drawing.Point(3, 78);
            this.checkBoxShowOnlyLvPositions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxShowOnlyLvPositions.Name = "checkBoxShowOnlyLvPositions";
            this.checkBoxShowOnlyLvPositions.Size = new System.Drawing.Size(122, 26);
            this.checkBoxShowOnlyLvPositions.TabIndex = 48;
            this.checkBoxShowOnlyLvPositions.Text = "Nur LV-Positionen";
            this.checkBoxShowOnlyLvPositions.UseVisualStyleBackColor = true;
            this.checkBoxShowOnlyLvPositions.CheckedChanged += new System.EventHandler(this.CheckBoxShowOnlyLvPositions_CheckedChanged);
            // 
            // tableLayoutPanelActionBar
            // 
            this.tableLayoutPanelActionBar.ColumnCount = 7;
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 152F));
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonInsert, 0, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.filterControl, 5, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonLangtext, 3, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonEdit, 2, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonClose, 1, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.textBoxCount, 6, 0);
            this.tableLayoutPanelActionBar.Controls.Add(this.buttonSearch, 4, 0);
            this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 104);
            this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            this.tableLayoutPanelActionBar.RowCount = 1;
            this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(838, 30);
            this.tableLayoutPanelActionBar.TabIndex = 49;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonEdit.Location = new System.Drawing.Point(215, 3);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TabIndex = 23;
            this.buttonEdit.Text = "Korrektur";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.Location = new System.Drawing.Point(427, 3);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Role = LanbeVio.UiControls.ButtonRole.Danger;
            this.buttonSearch.TabIndex = 49;
            this.buttonSearch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.statusStrip1, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelActionBar, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.Size = new System.Drawing.Size(838, 838);
            this.tableLayoutPanel.TabIndex = 50;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 818);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(838, 20);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.ClearTimeMs = 3500;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 15);
            // 
            // FormPositionSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(838, 838);
            this.Controls.Add(this.tableLayoutPanel);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(950, 629);
            this.Name = "FormPositionSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Leistungspositionsauswahl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPositionSelection_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPositionSelection_KeyDown);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTemplateSelection.ResumeLayout(false);
            this.tableLayoutPanelButtonControls.ResumeLayout(false);
            this.tableLayoutPanelTemplateOptions.ResumeLayout(false);
            this.tableLayoutPanelTemplateOptions.PerformLayout();
            this.tableLayoutPanelActionBar.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Decides where a selection goes: Normal inserts into the LV, while ElementPos and SiGePos
    /// only return the positions through PositionSelected. Each mode has its own layout and saved
    /// browser state.
    /// </summary>
    public enum PosSelectionMode
    {
        Normal,
        ElementPos,
        SiGePos,
        /// <summary>The billing module's name: inserts into its LV like Normal.</summary>
        Abrechnung = Normal
    }

    /// <summary>
    /// Callback to the parent options form that opened this form, used to hand back the focus after
    /// inserts and to check the parent's quantity field.
    /// </summary>
    public interface IPosInsertCallback
    {
        /// <summary>
        /// When it returns true in Normal mode, this form brings itself to the front after an
        /// insert.
        /// </summary>
        bool IsFormPosOptionsDisposed();

        /// <summary>
        /// When true, a double-click only selects the row and resets this flag to false.
        /// </summary>
        bool MengeIsFocused { get; set; }
        
        /// <summary>
        /// Called after inserts and copies so that the user can go on in the parent form.
        /// </summary>
        void FocusFormPosOptions();
    }
}
