/*
 * Hosts an AmBlSelectionGridControl under three buttons that add, copy and delete AmBl entries in
 * a working AbreAmBlCollection. InitControl hands the DataControl and mode to the grid and
 * subscribes to its events, which this control re-raises to its own listeners. InitData supplies
 * the collection, and UpdateControl loads it into the grid restricted to the current Az. _dc and
 * _amBlCollectionWork are dereferenced with null-forgiving operators, so InitControl and InitData
 * must run before UpdateControl or any button click. Each button handler changes the collection in
 * place, reloads the grid through SetDataCol and then raises UpdateFormMain.
 */
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Logics;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.AmBl;

public class AmBlManagerControl : AvaUserControl
{
    /// <summary>
    /// Set by InitData and shared with the caller; the button handlers add, remove and renumber
    /// entries in this same instance rather than in a copy.
    /// </summary>
    private AbreAmBlCollection? _amBlCollectionWork;
    private DataControl? _dc;

    public event EventHandler? ActiveRowChanged;

    public event EventHandler? ShowAllAmBlChanged;
    /// <summary>
    /// Carries the new AmBl number after an add or a copy, null after a delete, and an empty string
    /// when the grid reports a content change.
    /// </summary>
    public EventHandler<EventArgsTyped<string?>>? UpdateFormMain;
    public EventHandler<EventArgsTyped<AbreAmBl>>? ModusChangeRequested;

    private IContainer? components = null;
    private TableLayoutPanel tableLayoutPanel = null!;
    private AvaButton buttonAdd = null!;
    private AvaButton buttonDelete = null!;
    private AmBlSelectionGridControl amBlSelectionGridControl = null!;
    private AvaButton buttonCopy = null!;

    public AmBlManagerControl()
    {
        InitializeComponent();
    }

    public bool ShowAllAmBl => amBlSelectionGridControl.ShowAllAmBl;

    public bool ShowColEditMode
    {
        get => amBlSelectionGridControl.ShowColEditMode;

        set => amBlSelectionGridControl.ShowColEditMode = value;
    }

    /// <summary>
    /// The grid receives the DataControl before any handler is attached, so all later grid events
    /// already have a valid _dc here.
    /// </summary>
    public void InitControl(DataControl dc, AbreAmBl.Mode mode)
    {
        _dc = dc;
        amBlSelectionGridControl.InitControl(_dc, mode);
        amBlSelectionGridControl.ActiveRowChanged += ImportExportGridControlOnActiveRowChanged;
        amBlSelectionGridControl.ContentChanged += ImportExportGridControlOnContentChanged;
        amBlSelectionGridControl.ShowAllAmBlChanged += ImportExportGridControlOnShowAllAmBlChanged;
        amBlSelectionGridControl.ModusChangeRequested += AmBlSelectionGridControlOnModusChangeRequested;
    }

    private void AmBlSelectionGridControlOnModusChangeRequested(object? sender, EventArgsTyped<AbreAmBl> e)
    {
        ModusChangeRequested?.Invoke(sender, e);
    }

    public void InitData(AbreAmBlCollection amBlCollection)
    {
        _amBlCollectionWork = amBlCollection;
    }

    private void ImportExportGridControlOnContentChanged(object? sender, EventArgs e)
    {
        UpdateFormMain?.Invoke(sender, new EventArgsTyped<string?>(""));
    }

    private void ImportExportGridControlOnActiveRowChanged(object? sender, AvaDataGridView.ActiveRowChangedEventArgs e)
    {
        ActiveRowChanged?.Invoke(sender, e);
    }

    private void ImportExportGridControlOnShowAllAmBlChanged(object? sender, EventArgs e)
    {
        ShowAllAmBlChanged?.Invoke(sender, e);
    }

    public void UpdateControl()
    {
        // _amBlCollectionWork is passed as it stands, so it is null here unless InitData has run.
        amBlSelectionGridControl.SetDataCol(_dc!.AbreData, _amBlCollectionWork);
        amBlSelectionGridControl.SetAzRestriction(_dc.AbreData.CurrentAz);
    }

    public AbreAmBlCollection GetSelectedAmBls()
    {
        return amBlSelectionGridControl.GetSelectedAmBls(true);
    }

    #region Check/Button Events

    private void buttonAdd_Click(object? sender, EventArgs e)
    {
        // A new AmBl is created for the current Az, so without one there is nothing to attach it
        // to.
        if (_dc!.AbreData.CurrentAz == null)
        {
            FormUtils.ShowMessageBoxWarning(Resources.AmBlManagerControl_ActiveAzIsNeededInOrderToCreateAnAmBl);
            return;
        }

        // A result of 0 is raised to 1, so the search for a free number never starts below 1.
        int index = ConvertUtils.StringToInt(amBlSelectionGridControl.SelectedAmBl?.Index);
        if(index == 0)
        {
            index = 1;
        }
        // The AmBl numbers already used by the AbrechnungsMengen are passed in so that the new
        // number does not collide with them.
        var number = _amBlCollectionWork!.GetNextFreeNumber(_dc.AbreData.AbrechnungsMengen.Select(item => item.AmBlNumber), index);
        // The "000" format pads to three digits, for example 7 becomes "007" and 42 becomes "042";
        // values above 999 keep all their digits, so 1234 stays "1234".
        var newamBl = number.ToString("000");

        _amBlCollectionWork!.Add(new AbreAmBl(newamBl, _dc.AbreData.CurrentAz));
        amBlSelectionGridControl.SetDataCol(_dc.AbreData, _amBlCollectionWork);
        UpdateFormMain?.Invoke(sender, new EventArgsTyped<string?>(newamBl));

        // Runs after SetDataCol so that the grid already holds the new row when its name goes into
        // edit mode, and after the sheet view's rebuild that UpdateFormMain queued (which ended
        // the edit before a name could be typed).
        BeginInvoke(new Action(() => amBlSelectionGridControl.SetEditBezeichnung(newamBl)));
    }

    private void buttonCopy_Click(object? sender, EventArgs e)
    {
        if (amBlSelectionGridControl.SelectedAmBlList == null || amBlSelectionGridControl.SelectedAmBlList.Count == 0)
        {
            FormUtils.ShowMessageBoxError(Resources.AmBlManagerControl_NoAmBlSelectedForCopy);
            return;
        }

        var error = new AvaError(Resources.AmBlManagerControl_CopyAmBl);
        var numberList = _dc!.AbreData.AbrechnungsMengen.Select(item => item.AmBlNumber);
        // Problems during the copy are collected in error instead of being thrown; the grid and
        // main form are refreshed only when a non-empty number comes back, but the error report is
        // checked either way.
        var number = LogicAmBl.CopyAufmassblattList(_amBlCollectionWork!, amBlSelectionGridControl.SelectedAmBlList, _dc.AbreData.CurrentAz, error, numberList);

        if(!string.IsNullOrEmpty(number))
        {
            amBlSelectionGridControl.SetDataCol(_dc.AbreData, _amBlCollectionWork);
            UpdateFormMain?.Invoke(sender, new EventArgsTyped<string?>(number));
        }
        error.ShowReportWhenError(_dc, Resources.AmBlManagerControl_ErrorCopyAmBl);
    }

    private void buttonDelete_Click(object? sender, EventArgs e)
    {
        if (amBlSelectionGridControl.SelectedAmBlList == null || amBlSelectionGridControl.SelectedAmBlList.Count == 0)
        {
            FormUtils.ShowMessageBoxError(Resources.AmBlManagerControl_NoAmBlSelectedForDeletion);
            return;
        }

        DialogResult result;
        var count = amBlSelectionGridControl.SelectedAmBlList.Count;

        // not ask when AmBl is completely empty
        if (amBlSelectionGridControl.SelectedAmBlList.TrueForAll(x => x.AmBr.Count == 0 && x.Hilfsberechnung.Count == 0))
        {
            result = DialogResult.OK;
        }
        else if(count == 1)
        {
            // A single AmBl uses its own message, while several use a format string that receives
            // the count, for example 3 for three selected AmBl.
            result = AvaMessageBox.Show(Resources.AmBlManagerControl_ConfirmDeletionOfAufmassblatt, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel);
        }
        else
        {
            result = AvaMessageBox.Show(string.Format(Resources.AmBlManagerControl_ConfirmDeletionofXAufmassblaetter, count), ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel);
        }

        if (result == DialogResult.Cancel)
        {
            return;
        }

        var error = new AvaError(Resources.AmBlManagerControl_DeleteAmBl);
        // Whether AmBl of a closed Az may be removed depends on the EnableEditClosedAz setting.
        // Only when the call returns true are the remaining entries renumbered, the grid reloaded
        // and the main form notified with null.
        if (LogicAmBl.RemoveAufmassblattList(_amBlCollectionWork!, amBlSelectionGridControl.SelectedAmBlList, _dc!.ConfigPrg.EnableEditClosedAz, error))
        {
            // re-index all AmBl
            _amBlCollectionWork!.ReNumberList();
            amBlSelectionGridControl.SetDataCol(_dc.AbreData, _amBlCollectionWork);
            UpdateFormMain?.Invoke(sender, new EventArgsTyped<string?>(null));
        }
        error.ShowReportWhenError(_dc, Resources.AmBlManagerControl_ErrorDeleteAmBl);
    }

    #endregion Check/Button Events

    public void UpdateAmBlGrid()
    {
        amBlSelectionGridControl.UpdateAmBlGrid();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Row 0 is 48 pixels high and holds the three buttons in fixed 106-pixel columns, while the
    /// grid spans all four columns of row 1 and takes the remaining height.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        buttonAdd = new AvaButton();
        amBlSelectionGridControl = new AmBlSelectionGridControl();
        buttonCopy = new AvaButton();
        buttonDelete = new AvaButton();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        //
        // tableLayoutPanel
        //
        tableLayoutPanel.BackColor = Color.Transparent;
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(buttonAdd, 0, 0);
        tableLayoutPanel.Controls.Add(amBlSelectionGridControl, 0, 1);
        tableLayoutPanel.Controls.Add(buttonCopy, 1, 0);
        tableLayoutPanel.Controls.Add(buttonDelete, 2, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Size = new Size(836, 301);
        tableLayoutPanel.TabIndex = 0;
        //
        // buttonAdd
        //
        buttonAdd.Location = new Point(3, 3);
        buttonAdd.Name = "buttonAdd";
        buttonAdd.Size = new Size(100, 42);
        buttonAdd.Anchor = AnchorStyles.Left;
        buttonAdd.TabIndex = 1;
        buttonAdd.Text = "Neues AMBL";
        buttonAdd.UseVisualStyleBackColor = true;
        buttonAdd.Click += buttonAdd_Click;
        //
        // amBlSelectionGridControl
        //
        amBlSelectionGridControl.BackColor = Color.Transparent;
        tableLayoutPanel.SetColumnSpan(amBlSelectionGridControl, 4);
        amBlSelectionGridControl.ControlIsLoading = false;
        amBlSelectionGridControl.Dock = DockStyle.Fill;
        amBlSelectionGridControl.Location = new Point(5, 33);
        amBlSelectionGridControl.Margin = new Padding(5, 3, 5, 3);
        amBlSelectionGridControl.Name = "amBlSelectionGridControl";
        amBlSelectionGridControl.ShowAllAmBl = false;
        amBlSelectionGridControl.ShowColEditMode = false;
        amBlSelectionGridControl.Size = new Size(826, 265);
        amBlSelectionGridControl.TabIndex = 3;
        //
        // buttonCopy
        //
        buttonCopy.Location = new Point(109, 3);
        buttonCopy.Name = "buttonCopy";
        buttonCopy.Size = new Size(100, 42);
        buttonCopy.Anchor = AnchorStyles.Left;
        buttonCopy.TabIndex = 4;
        buttonCopy.Text = "AMBL kopieren";
        buttonCopy.UseVisualStyleBackColor = true;
        buttonCopy.Click += buttonCopy_Click;
        //
        // buttonDelete
        //
        buttonDelete.Location = new Point(215, 3);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.Size = new Size(100, 42);
        buttonDelete.Anchor = AnchorStyles.Left;
        buttonDelete.TabIndex = 2;
        buttonDelete.Text = "AMBL löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        //
        // AmBlManagerControl
        //
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.IndianRed;
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(4, 3, 4, 3);
        Name = "AmBlManagerControl";
        Size = new Size(836, 301);
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
