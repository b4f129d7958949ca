/*
 * A dialog that resets the price index of a cost-estimate price table for one Leistungsbuch, with
 * either one global index or separate indices per position group. Load sets up the two selectors
 * and the grid. Each later change of either selector rebuilds the list of LG and ULG position
 * texts and the grid rows. In group mode, grid edits are taken into _preisIndexDic when a row is
 * left, and can also be copied to the texts below. The reset button validates and confirms, then
 * runs the backup and reset on a worker task while a progress window is shown; _lengthyOp blocks a
 * second start during that time.
 */
namespace AVAUI.Preistabellen;

#region preamble

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Backup;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;

#endregion

public class FormResetIndex : AvaForm
{
    #region fields

    /// <summary>
    /// True while Load runs, so selector change events raised during setup do not rebuild the grid
    /// before its columns exist.
    /// </summary>
    private bool _formIsLoading;
    private PreistabelleEst _selectedPrt;
    private Leistungsbuch _lb;
    /// <summary>
    /// Group-wise indices keyed by position-text TextIndex. RowLeave writes them, a selection
    /// change clears them, ArePreisindicesValid checks them, and group mode hands them to the reset
    /// settings.
    /// </summary>
    private readonly SortedDictionary<string, PreisIndex> _preisIndexDic;
    private readonly SettingsResetIndexKostenschaetzung _preisIndexSettings;
    private PreisIndex _currentPreisIndex;
    /// <summary>
    /// Set while SetDataGridViewPreisIndex clears and refills rows, so the RowLeave events that
    /// this raises are ignored.
    /// </summary>
    private bool _updatingPreisIndexGrid;
    /// <summary>
    /// LG and ULG texts of the selected table and Leistungsbuch, in the order first met; these are
    /// the grid rows.
    /// </summary>
    private PositionstextCollection _currentPostexte;
    /// <summary>
    /// Non-null only while a reset runs; a second click in that time only shows a warning.
    /// </summary>
    private LengthyOperation _lengthyOp;

    #endregion

    #region Construction

    /// <summary>
    /// The passed table and Leistungsbuch are only starting selections; later code rereads both
    /// from the selectors' Value.
    /// </summary>
    public FormResetIndex(DataControl dc, PreistabelleEst selectedPrt, Leistungsbuch lb) : base(dc)
    {
        _selectedPrt = selectedPrt;
        _lb = lb;
        _preisIndexDic = new SortedDictionary<string, PreisIndex>();
        _preisIndexSettings = new SettingsResetIndexKostenschaetzung();
        _preisIndexSettings.InitPreisIndex(_preisIndexDic);
        InitializeComponent();
    }

    #endregion

    #region private methods

    /// <summary>
    /// Columns are defined before any data is loaded. Constant mode is shown and group mode hidden
    /// to match the designer, where the global radio button starts checked.
    /// </summary>
    private void FormResetIndex_Load(object sender, EventArgs e)
    {
        _formIsLoading = true;
        preistabelleSelector1.InitControl(Dc, Preistabelle.Type.Schaetzpreise, _selectedPrt);
        preistabelleSelector1.UpdatePreistabelle += PreistabelleSelector1OnUpdatePreistabelle;
        lbSelector.InitializeLbSelector(Dc, Dc.Project, _lb);
        lbSelector.ValueChanged += LbSelectorOnValueChanged;
        preisIndexControl.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, new PreisIndex(), Dc.Config.Preisanteile);
        InitDataTablePreisIndex();
        InitDataGridViewPreisIndex();
        // Initialize Preisindexview
        SetPreisindexConstant(true);
        SetPreisIndexGroups(false);
        InitDataGridViewPreisIndexData();
        _formIsLoading = false;
    }

    private void PreistabelleSelector1OnUpdatePreistabelle(object sender, EventArgsTyped<Preistabelle> e)
    {
        if (_formIsLoading)
            return;
        InitDataGridViewPreisIndexData();
    }

    private void LbSelectorOnValueChanged(object sender, EventArgs e)
    {
        if (_formIsLoading)
            return;
        InitDataGridViewPreisIndexData();
    }

    private static void InitDataTablePreisIndex() { }

    /// <summary>
    /// Position and Stichwort are shown, Index and Typ are hidden, and PI1 to PI3 hold the three
    /// index parts. Typ drives headline formatting, and Index is the single-select key later read
    /// by GetIndex. The jump info chains PI1 → PI2 → PI1; only in three-part mode is PI2 redirected
    /// to PI3 and PI3 back to PI1.
    /// </summary>
    private void InitDataGridViewPreisIndex()
    {
        dataGridViewPreisindex.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridViewPreisindex.InitDataColumns("Position", "Index", "Typ", "Stichwort", GetPreisIndexColumnName(0).AsDecimal(), GetPreisIndexColumnName(1).AsDecimal(), GetPreisIndexColumnName(2).AsDecimal());
        dataGridViewPreisindex.SetColumn("Position", Properties.Resources.FormResetIndex_ColPosition, AvaDataType.String, Dc.Project.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Ulg, Properties.Resources.FormResetIndex_ColPosition), false, true, true, true);
        dataGridViewPreisindex.SetHiddenColumn("Index");
        dataGridViewPreisindex.SetHiddenColumn("Typ");
        dataGridViewPreisindex.SetColumn("Stichwort", Properties.Resources.FormResetIndex_ColStichwort, AvaDataType.String, 80, true, true, true, false);
        for (var i = 0; i < 3; i++)
            dataGridViewPreisindex.SetColumnNumber(GetPreisIndexColumnName(i), $"{i + 1}.{Properties.Resources.FormResetIndex_ColSuffixPreisindex}", AvaDataType.Decimal, 8, false, DataGridViewContentAlignment.MiddleRight);
        dataGridViewPreisindex.SetSingleSelect("Index", true);
        dataGridViewPreisindex.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);
        dataGridViewPreisindex.CellJumpInfo = new Dictionary<string, EditCellJumpInfo> { { GetPreisIndexColumnName(0), new EditCellJumpInfo(GetPreisIndexColumnName(0), GetPreisIndexColumnName(1), false, "Index") }, { GetPreisIndexColumnName(1), new EditCellJumpInfo(GetPreisIndexColumnName(1), GetPreisIndexColumnName(0), true, "Index") } };
        if (Dc.Config.Preisanteile != PreisanteileMode.DreiPreisanteile) 
            return;
        dataGridViewPreisindex.CellJumpInfo[GetPreisIndexColumnName(1)] = new EditCellJumpInfo(GetPreisIndexColumnName(1), GetPreisIndexColumnName(2), false, "Index");
        dataGridViewPreisindex.CellJumpInfo.Add(GetPreisIndexColumnName(2), new EditCellJumpInfo(GetPreisIndexColumnName(2), GetPreisIndexColumnName(0), true, "Index"));
    }

    /// <summary>
    /// Maps a zero-based part to its column, e.g. 0 → "PI1", 2 → "PI3"; RowLeave also passes it as
    /// a delegate to the PreisIndex constructor.
    /// </summary>
    private string GetPreisIndexColumnName(int i) => $"PI{i + 1}";

    /// <summary>
    /// With no table or no Leistungsbuch selected, this returns before touching the label, the text
    /// list, the dictionary or the grid. The label shows the last reset stored under _lb.Nummer, or
    /// "Nie" when none exists.
    /// </summary>
    private void InitDataGridViewPreisIndexData()
    {
        _selectedPrt = preistabelleSelector1.Value as PreistabelleEst;
        _lb = lbSelector.Value;
        if (_selectedPrt == null || _lb == null)
            return;
        labelLastReset.Text = string.Format(Properties.Resources.FormResetIndex_LastIndexReset, _selectedPrt != null && _selectedPrt.LastIndexReset.TryGetValue(_lb.Nummer, out var lastReset) ? lastReset.ToDateTimeString() : "Nie");

        var ae = new AvaError("Preisindex-Tabelle initialisieren");
        // Alle Lv-Texte anzeigen, die in der Preisvorlage enthalten sind
        _currentPostexte = [];
        foreach (var schaetzDaten in _selectedPrt.PreisDictionary)
        {
            // Entries that are not SchaetzDatenPreisVorlage give null here; the null-conditional
            // then yields null, which differs from the non-null _lb, so they are skipped.
            var vorlage = schaetzDaten as SchaetzDatenPreisVorlage;
            if (vorlage?.ParentPt.Leistungsbuch != _lb) continue;
            var ulgText = vorlage.ParentPt.GetBaseIndex(PosTyp.Ulg);
            var lgText = vorlage.ParentPt.GetBaseIndex(PosTyp.Lg);
            // OZ der Posiionen holen
            var ulgPt = Dc.Ptm.GetPositionstext(Dc.Project, ulgText, ae, false);
            var lgPt = Dc.Ptm.GetPositionstext(Dc.Project, lgText, ae, false);
            // The LG text is added before its ULG; a TextIndex already present in the list is not
            // added again.
            if (lgPt != null && !_currentPostexte.Contains(lgPt.TextIndex))
                _currentPostexte.Add(lgPt);
            if (ulgPt != null && !_currentPostexte.Contains(ulgPt.TextIndex))
                _currentPostexte.Add(ulgPt);
        }
        // Cleared so that group indices entered for a previous selection do not carry over. Lookup
        // errors collected above are reported once, after the loop.
        _preisIndexDic.Clear();
        ae.ShowReportWhenError(Dc, "Fehler beim Initialisieren der Preis-Index Tabelle");

        SetDataGridViewPreisIndex();
    }

    /// <summary>
    /// The try/finally resets _updatingPreisIndexGrid even on the early return after rows are
    /// cleared.
    /// </summary>
    private void SetDataGridViewPreisIndex()
    {
        _updatingPreisIndexGrid = true;
        try
        {
            // Taken before the rows are cleared; it is restored only while it still lies within
            // the new row count, and -1 means no row was displayed.
            var firstRowIndex = dataGridViewPreisindex.FirstDisplayedScrollingRowIndex;
            dataGridViewPreisindex.DataTable.Rows.Clear();
            if (_selectedPrt == null || _lb == null)
                return;

            //ok fix the visibility of the columns
            for (var i = 0; i < 3; i++)
                dataGridViewPreisindex.SetColumnVisibility(GetPreisIndexColumnName(i), Dc.Config.ShowPreisanteil(true, i + 1));

            // Each index column is shown or hidden for parts 1 to 3 as the config allows.
            foreach (var pt in _currentPostexte)
                dataGridViewPreisindex.DataTable.Rows.Add(SetRow(pt));

            // keep the scrollposition
            if (dataGridViewPreisindex.RowCount > firstRowIndex && firstRowIndex != -1)
                dataGridViewPreisindex.FirstDisplayedScrollingRowIndex = firstRowIndex;

            dataGridViewPreisindex.PerformFormat();
        }
        finally
        {
            _updatingPreisIndexGrid = false;
        }
    }

    /// <summary>
    /// Fills the hidden Index and Typ cells and the display cells. The three PI cells take parts 0
    /// to 2 of the index the settings object returns for this text.
    /// </summary>
    private DataRow SetRow(Positionstext pt)
    {
        var dr = dataGridViewPreisindex.DataTable.NewRow();
        dr["Index"] = pt.TextIndex;
        dr["Typ"] = pt.Typ;
        dr["Position"] = pt.PrintPosNumber(false, "Z", false);
        dr["Stichwort"] = pt.GetKurztext();
        var index = _preisIndexSettings.GetPreisindex(pt);
        for (var i = 0; i < 3; i++)
            dr[GetPreisIndexColumnName(i)] = index[i];
        return dr;
    }

    /// <summary>
    /// Skipped during a grid rebuild and for RowIndex -1. The row's PI cells become a PreisIndex,
    /// and its hidden Index cell is used to look up the text.
    /// </summary>
    private void dataGridViewPreisindex_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
        if (_updatingPreisIndexGrid || e.RowIndex == -1)
            return;
        _lb = lbSelector.Value;
        var row = dataGridViewPreisindex.Rows[e.RowIndex];
        _currentPreisIndex = new PreisIndex(dataGridViewPreisindex, row, GetPreisIndexColumnName);
        var index = dataGridViewPreisindex.GetIndex(e.RowIndex);
        var ae = new AvaError("Preisindex übernehmen");
        // look for sub Lv Text
        var pt = Dc.Ptm.GetPositionstext(Dc.Project, new TextIndexClass(index, true, _lb, ae), ae, false);
        if (pt == null) return;
        // Nothing is stored when the row's values equal the index already held for that text, so
        // leaving an unchanged row neither asks about the texts below nor rebuilds the grid.
        if (_currentPreisIndex == null || _currentPreisIndex.IsEqual(_preisIndexSettings.GetPreisindex(pt)))
            return;
        _preisIndexDic[pt.TextIndex] = _currentPreisIndex;
        // Texts below are those whose TextIndex starts with the edited one, without the edited
        // text itself. Each one that the user accepts gets its own copy of the index, so later
        // edits to one entry do not affect the others.
        var ptsBelow = _currentPostexte.Where(p => p.TextIndex.StartsWith(pt.TextIndex) && p.TextIndex != pt.TextIndex).ToList();
        if (ptsBelow.Count > 0 && System.Windows.Forms.DialogResult.Yes == AvaMessageBox.Show(Properties.Resources.FormResetIndex_QApplyOnPositionsBelow, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            foreach (var ptB in ptsBelow)
                _preisIndexDic[ptB.TextIndex] = new PreisIndex(_currentPreisIndex);

        // The rebuild shows the copied values; its own RowLeave events are ignored through
        // _updatingPreisIndexGrid.
        SetDataGridViewPreisIndex();
        ae.ShowReportWhenError(Dc, "Fehler beim Übernehmen der Preisindizes");
    }

    /// <summary>
    /// Both radio buttons share this handler, and it runs for the one unchecked as well as the one
    /// checked. Each call sets both modes from the current Checked values, so the result matches
    /// the final state.
    /// </summary>
    private void radioButtonPriceIndex_CheckedChanged(object sender, EventArgs e)
    {
        SetPreisindexConstant(radioButtonConstantPriceIndex.Checked);
        SetPreisIndexGroups(radioButtonGroupPriceIndex.Checked);
    }

    /// <summary>
    /// Row 4 holds preisIndexControl in the designer layout; the row is hidden together with the
    /// control.
    /// </summary>
    private void SetPreisindexConstant(bool set)
    {
        if (set)
            tableLayoutPanel.Controls.Add(preisIndexControl);
        else
            tableLayoutPanel.Controls.Remove(preisIndexControl);        
        DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 4, set);
    }

    private void SetPreisIndexGroups(bool set)
    {
        if (set)
            tableLayoutPanel.Controls.Add(dataGridViewPreisindex);
        else
            tableLayoutPanel.Controls.Remove(dataGridViewPreisindex);
        // Row 5 holds the grid in the designer layout; a height of 0 collapses it when group mode
        // is off.
        tableLayoutPanel.RowStyles[5].Height = set ? 40 : 0;
        dataGridViewPreisindex.PerformFormat();
    }

    // This is a very time consuming process, so make it async to prevent blocking the UI
    private async void buttonResetIndex_Click(object sender, EventArgs e)
    {
        // Focus is moved to the button before the selections are read, so an edit still pending in
        // the grid is left first.
        buttonResetIndex.Focus();
        _selectedPrt = preistabelleSelector1.Value as PreistabelleEst;
        _lb = lbSelector.Value;
        // The handler is async, so the UI stays live during a reset and the button can be clicked
        // again; this guard stops a parallel run.
        if (_lengthyOp != null)
        {
            FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormResetIndex)).GetString("OperationRunning"));
            return;
        }

        // The checks run in order, and the first failure records an Information error and falls
        // through to the report with convertedCount 0. Cancelling the confirmation returns without
        // any report.
        var ae = new AvaError("Index zurücksetzen");
        var convertedCount = 0;
        if (_selectedPrt == null)
        {
            ae.OnError("Index zurücksetzen", ErrorType.Information, "Sie müssen eine Preistabelle auswählen");
        } else if (_lb == null)
            ae.OnError("Index zurücksetzen", ErrorType.Information, "Sie müssen ein Leistungsbuch auswählen");
        else if (!ArePreisindicesValid())
            ae.OnError("Index zurücksetzen", ErrorType.Information, new ComponentResourceManager(typeof(FormResetIndex)).GetString("InvalidPreisindex"));
        else if (System.Windows.Forms.DialogResult.OK == AvaMessageBox.Show(Properties.Resources.FormResetIndex_ConfirmResetPreisindex, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
        {
            // The reset runs on a worker task. An exception from it is recorded in ae, and the
            // progress window is still closed. Clearing _lengthyOp afterwards allows a new run.
            ae.InitCancelPossibility();
            _lengthyOp = new LengthyOperation(Dc, ae, "Indexrücksetzung in Preistabelle");
            _lengthyOp.Show();
            try
            {
                convertedCount = await Task.Run(() => ResetPreisindex(ae));
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            _lengthyOp.Close();
            _lengthyOp = null;
        }
        else
            return;

        // When the report returns false the dialog stays open; otherwise it closes with OK.
        if (!ae.ShowReportConfirmationOrError(Dc, string.Format(new ComponentResourceManager(typeof(FormResetIndex)).GetString("ResetCompleted"), convertedCount), "Fehler beim Rücksetzen des Preisindexes!"))
            return;
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// In constant mode every part of the control value must be above 0. In group mode every part
    /// of every stored entry must be above 0, e.g. parts 1.05 and 0 fail. An empty dictionary
    /// passes, since All on no items is true.
    /// </summary>
    private bool ArePreisindicesValid()
    {
        if (radioButtonConstantPriceIndex.Checked)
            return preisIndexControl.Value.Values.All(value => value > 0);
        return _preisIndexDic.Values.All(index => index.Values.All(value => value > 0));
    }

    /// <summary>
    /// Fresh settings are built from the current selections. If neither radio button is checked, no
    /// index is passed to them.
    /// </summary>
    private int ResetPreisindex(AvaError ae)
    {
        var settings = new SettingsResetIndexKostenschaetzung { CurrentLb = _lb, Prt = _selectedPrt };
        if (radioButtonConstantPriceIndex.Checked)
            settings.InitPreisIndex(preisIndexControl.Value);
        else if (radioButtonGroupPriceIndex.Checked)
            settings.InitPreisIndex(_preisIndexDic);
        var backupHandler = new BackupHandler(ae);
        backupHandler.InitHandler();
        // The price table file is backed up before LogicPreistabelle changes it; the returned
        // count goes into the completion message.
        backupHandler.BackUpPreistabelleEst(_selectedPrt.FilePath);
        return LogicPreistabelle.ResetIndexForPreistabelle(Dc, settings, ae);
    }

    #endregion

    #region Designer

    private IContainer components;
    private AvaDataGridView dataGridViewPreisindex;
    private PreisIndexControl preisIndexControl;
    private RadioButton radioButtonGroupPriceIndex;
    private RadioButton radioButtonConstantPriceIndex;
    private AvaButton buttonCancel;
    private LbSelector lbSelector;
    private PreistabelleSelector preistabelleSelector1;
    private TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonResetIndex;
    private Label labelLastReset;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetIndex));
            dataGridViewPreisindex = new AvaDataGridView();
            radioButtonGroupPriceIndex = new RadioButton();
            radioButtonConstantPriceIndex = new RadioButton();
            buttonCancel = new AvaButton();
            preistabelleSelector1 = new PreistabelleSelector();
            lbSelector = new LbSelector();
            preisIndexControl = new PreisIndexControl();
            tableLayoutPanel = new TableLayoutPanel();
            buttonResetIndex = new AvaButton();
            labelLastReset = new Label();
            ((ISupportInitialize)(dataGridViewPreisindex)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridViewPreisindex
            // 
            dataGridViewPreisindex.AllowUserToAddRows = false;
            dataGridViewPreisindex.AllowUserToDeleteRows = false;
            dataGridViewPreisindex.AllowUserToResizeColumns = false;
            dataGridViewPreisindex.AllowUserToResizeRows = false;
            dataGridViewPreisindex.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            dataGridViewPreisindex.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPreisindex.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tableLayoutPanel.SetColumnSpan(dataGridViewPreisindex, 3);
            dataGridViewPreisindex.Location = new Point(3, 154);
            dataGridViewPreisindex.MultiSelect = false;
            dataGridViewPreisindex.Name = "dataGridViewPreisindex";
            dataGridViewPreisindex.RowHeadersVisible = false;
            dataGridViewPreisindex.SelectedIndex = "";
            dataGridViewPreisindex.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewPreisindex.ShowCellToolTips = false;
            dataGridViewPreisindex.Size = new Size(517, 238);
            dataGridViewPreisindex.TabIndex = 23;
            dataGridViewPreisindex.VirtualMode = true;
            dataGridViewPreisindex.RowLeave += new DataGridViewCellEventHandler(this.dataGridViewPreisindex_RowLeave);
            // 
            // radioButtonGroupPriceIndex
            // 
            radioButtonGroupPriceIndex.AutoSize = true;
            radioButtonGroupPriceIndex.Location = new Point(3, 77);
            radioButtonGroupPriceIndex.Margin = new Padding(3, 0, 3, 0);
            radioButtonGroupPriceIndex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonGroupPriceIndex.Name = "radioButtonGroupPriceIndex";
            radioButtonGroupPriceIndex.Size = new Size(168, 17);
            radioButtonGroupPriceIndex.TabIndex = 25;
            radioButtonGroupPriceIndex.TabStop = true;
            radioButtonGroupPriceIndex.Text = "Letzt-Preisindex gruppenweise";
            radioButtonGroupPriceIndex.UseVisualStyleBackColor = true;
            radioButtonGroupPriceIndex.CheckedChanged += radioButtonPriceIndex_CheckedChanged;
            // 
            // radioButtonConstantPriceIndex
            // 
            radioButtonConstantPriceIndex.AutoSize = true;
            radioButtonConstantPriceIndex.Checked = true;
            radioButtonConstantPriceIndex.Location = new Point(3, 56);
            radioButtonConstantPriceIndex.Margin = new Padding(3, 0, 3, 0);
            radioButtonConstantPriceIndex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonConstantPriceIndex.Name = "radioButtonConstantPriceIndex";
            radioButtonConstantPriceIndex.Size = new Size(130, 17);
            radioButtonConstantPriceIndex.TabIndex = 24;
            radioButtonConstantPriceIndex.TabStop = true;
            radioButtonConstantPriceIndex.Text = "Letzt-Preisindex global";
            radioButtonConstantPriceIndex.UseVisualStyleBackColor = true;
            radioButtonConstantPriceIndex.CheckedChanged += radioButtonPriceIndex_CheckedChanged;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ImeMode = ImeMode.NoControl;
            buttonCancel.Location = new Point(420, 398);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 101;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // preistabelleSelector1
            // 
            preistabelleSelector1.AllowCreateNew = false;
            tableLayoutPanel.SetColumnSpan(preistabelleSelector1, 3);
            preistabelleSelector1.Dock = DockStyle.Fill;
            preistabelleSelector1.Location = new Point(3, 3);
            preistabelleSelector1.Name = "preistabelleSelector1";
            preistabelleSelector1.Size = new Size(411, 21);
            preistabelleSelector1.TabIndex = 103;
            preistabelleSelector1.Value = null;
            // 
            // lbSelector
            // 
            tableLayoutPanel.SetColumnSpan(lbSelector, 3);
            lbSelector.Dock = DockStyle.Fill;
            lbSelector.Location = new Point(3, 30);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = LbSelector.LbSelectorMode.NutzungsartOrLepOrCurrent;
            lbSelector.Size = new Size(411, 21);
            lbSelector.TabIndex = 102;
            // 
            // preisIndexControl
            // 
            tableLayoutPanel.SetColumnSpan(preisIndexControl, 3);
            preisIndexControl.Dock = DockStyle.Fill;
            preisIndexControl.Location = new Point(3, 99);
            preisIndexControl.Name = "preisIndexControl";
            preisIndexControl.Size = new Size(330, 43);
            preisIndexControl.TabIndex = 22;
            preisIndexControl.Value = (PreisIndex)resources.GetObject("preisIndexControl.Value");
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(preistabelleSelector1, 0, 0);
            tableLayoutPanel.Controls.Add(dataGridViewPreisindex, 0, 5);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 6);
            tableLayoutPanel.Controls.Add(lbSelector, 0, 1);
            tableLayoutPanel.Controls.Add(preisIndexControl, 0, 4);
            tableLayoutPanel.Controls.Add(buttonResetIndex, 1, 6);
            tableLayoutPanel.Controls.Add(radioButtonConstantPriceIndex, 0, 2);
            tableLayoutPanel.Controls.Add(radioButtonGroupPriceIndex, 0, 3);
            tableLayoutPanel.Controls.Add(labelLastReset, 0, 6);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.Padding = new Padding(6);
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(560, 300);
            tableLayoutPanel.TabIndex = 104;
            // 
            // buttonResetIndex
            // 
            buttonResetIndex.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            buttonResetIndex.Location = new Point(294, 398);
            buttonResetIndex.Name = "buttonResetIndex";
            buttonResetIndex.Role = ButtonRole.SecondaryAlternative;
            buttonResetIndex.TabIndex = 104;
            buttonResetIndex.Text = "Index zurücksetzen";
            buttonResetIndex.UseVisualStyleBackColor = true;
            buttonResetIndex.Click += buttonResetIndex_Click;
            // 
            // labelLastReset
            // 
            labelLastReset.AutoSize = true;
            labelLastReset.Dock = DockStyle.Fill;
            labelLastReset.Location = new Point(3, 398);
            labelLastReset.Margin = new Padding(3, 3, 3, 3);
            labelLastReset.Name = "labelLastReset";
            labelLastReset.Size = new Size(285, 23);
            labelLastReset.TabIndex = 105;
            labelLastReset.Text = "Last Reset";
            labelLastReset.TextAlign = ContentAlignment.BottomLeft;
            // 
            // FormResetIndex
            // 
            AcceptButton = buttonResetIndex;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 300);
            Controls.Add(tableLayoutPanel);
            MaximumSize = new Size(0, 0);
            MinimumSize = new Size(576, 300);
            MinimizeBox = false;
            Name = "FormResetIndex";
            Text = "Preis-Index zurücksetzen";
            Load += FormResetIndex_Load;
            ((ISupportInitialize)(dataGridViewPreisindex)).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

    #endregion

    #endregion
    
}
