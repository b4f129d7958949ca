/*
 * A dialog for choosing a target Leistungsbuch for each entry of an import's LB map. The form
 * edits _lbMapWork, taken from ItemCopy of ip.LbMap, and only Okay assigns it back to ImportParams
 * and raises UpdateShortInfo. Each change rebuilds the whole grid from _lbMapWork. Selecting a row
 * loads that entry's target into the selector and both Kenndaten displays. Two suspend flags keep
 * the grid and selector handlers from reacting to updates the form makes itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.LbUi;

public class FormLbAssign : AvaForm {

    private readonly ILvManagement _lvm;
    private readonly ImportParams _ip;
    /// <summary>
    /// Working map, looked up by the string in the grid's hidden Index column through
    /// dataGridView.SelectedIndex.
    /// </summary>
    private readonly ImportParams.LbMapEntryCol _lbMapWork;
    /// <summary>
    /// LBs created through the checkbox during this dialog; checked together with LocalLBs so each
    /// generated number stays unique.
    /// </summary>
    private readonly LeistungsbuchCollection _createdLbs = new();

    /// <summary>
    /// Set while the form pushes a selection into lbSelectorTarget, so
    /// LbSelectorTargetOnValueChanged does not write it back into the entry.
    /// </summary>
    private bool _suspendLbUpdate;
    /// <summary>
    /// Set during SetDataGrid so selection events raised while the grid is rebuilt are ignored.
    /// </summary>
    private bool _suspendDgvChanged;

    /// <summary>
    /// Running value for the "#" column; SetDataGrid resets it to 1 and SetRow increments it per
    /// row.
    /// </summary>
    private int _rowId;

    private System.ComponentModel.IContainer components;
    private LbSelector lbSelectorTarget;
    private LbKenndatenDisplay lbKenndatenDisplayTarget;
    private LbKenndatenDisplay lbKenndatenDisplayDtr;
    private AvaDataGridView dataGridView;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private GroupBox groupBoxSource;
    private GroupBox groupBoxTarget;
    private TableLayoutPanel tableLayoutPanel1;
    private CheckBox checkBoxCreateLocalLbFromDtr;

    public FormLbAssign(DataControl dc, ILvManagement lvm, ImportParams ip) : base(dc) {
        _ip = ip;
        _lvm = lvm;
        _lbMapWork = (ImportParams.LbMapEntryCol)_ip.LbMap.ItemCopy();
        InitializeComponent();
    }

    private void FormLbAssign_Load(object sender, EventArgs e) {
        lbSelectorTarget.InitializeLbSelector(Dc, _lvm);
        lbSelectorTarget.ValueChanged += LbSelectorTargetOnValueChanged;
        InitDataGrid();
        SetDataGrid();
        // Called directly so the group boxes and checkbox start enabled or disabled to match the
        // initial selection.
        dataGridView_SelectionChanged(this, e);
    }

    private void LbSelectorTargetOnValueChanged(object sender, EventArgs e) {
        if (_suspendLbUpdate) return;
        var sel = string.IsNullOrEmpty(dataGridView.SelectedIndex) ? null : _lbMapWork[dataGridView.SelectedIndex];
        if (sel == null) return;
        sel.LbTarget = ((LbSelector)sender).Value;
        lbKenndatenDisplayTarget.SetForm(sel.LbTarget);
        lbKenndatenDisplayDtr.SetForm(sel.OriginLb);
        // Rebuilds the grid so the AVA-LB column shows the new target number.
        SetDataGrid();
    }

    private void InitDataGrid() {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns(
            "#".AsDecimal(),
            "Index",
            "HG",
            "OG",
            "Bezeichnung",
            "Sachgebiet",
            "Version",
            "AVA-LB");
        dataGridView.SetColumnNumber("#", "#", AvaDataType.DecimalType, 3, true, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
        dataGridView.SetHiddenColumn("Index");
        dataGridView.SetColumn("HG", VersionSpecific.HgShort, AvaDataType.StringType, 40, false, true, true);
        dataGridView.SetColumn("OG", VersionSpecific.OgShort, AvaDataType.StringType, 40, false, true, true);
        dataGridView.SetColumn("Bezeichnung", Resources.FormLbAssign_ColBezeichnung, AvaDataType.StringType, 100, true, true, true);
        dataGridView.SetColumn("Sachgebiet", Resources.FormLbAssign_ColSachgebiet, AvaDataType.StringType, new[] { Resources.FormLbAssign_ColSachgebiet + "__" }, false, true, true);
        dataGridView.SetColumn("Version", Resources.FormLbAssign_ColVersion, AvaDataType.StringType, new[] { Resources.FormLbAssign_ColVersion + "__" }, false, true, true);
        dataGridView.SetColumn("AVA-LB", Resources.FormLbAssign_ColAvaLb, AvaDataType.StringType, 55, false, true, true);
        dataGridView.SetSingleSelect("Index");

        // HG and OG visibility depends on the first entry only; with an empty map both columns
        // keep their default visibility.
        if (_lbMapWork.Count > 0) {
            dataGridView.SetColumnVisibility("HG", !string.IsNullOrEmpty(_lbMapWork.First().Hg));
            dataGridView.SetColumnVisibility("OG", !string.IsNullOrEmpty(_lbMapWork.First().Og));
        }
    }

    private void SetDataGrid() {
        // The flag and StoreUserState come before Clear so the rebuild neither triggers selection
        // handling nor loses the user's grid state.
        _suspendDgvChanged = true;
        dataGridView.StoreUserState();

        dataGridView.DataTable.Clear();
        _rowId = 1;
        dataGridView.DataTable.BeginLoadData();
        foreach (var lbe in _lbMapWork) {
            var row = dataGridView.DataTable.NewRow();
            SetRow(row, lbe);
            dataGridView.DataTable.Rows.Add(row);
        }

        dataGridView.DataTable.EndLoadData();
        _suspendDgvChanged = false;
        dataGridView.RestoreUserState();
    }

    private void SetRow(DataRow dr, ImportParams.LbMapEntry entry) {
        dr["#"] = _rowId;
        dr["Index"] = entry.Index;
        dr["HG"] = entry.Hg;
        dr["OG"] = entry.Og;
        dr["Bezeichnung"] = entry.Bezeichnung;
        dr["Sachgebiet"] = entry.Sachgebiet;
        dr["Version"] = entry.Version;
        // An entry with no target shows an empty AVA-LB cell.
        dr["AVA-LB"] = entry.LbTarget != null ? entry.LbTarget.Nummer : "";
        _rowId++;
    }

    private void dataGridView_SelectionChanged(object sender, EventArgs e) {
        if (_suspendDgvChanged) return;
        var sel = string.IsNullOrEmpty(dataGridView.SelectedIndex) ? null : _lbMapWork[dataGridView.SelectedIndex];
        // With no selected row, the source box, target box and checkbox are all disabled.
        groupBoxSource.Enabled = groupBoxTarget.Enabled = checkBoxCreateLocalLbFromDtr.Enabled = sel != null;
        // Guards against a ValueChanged raised by UpdateLb being treated as a user choice.
        _suspendLbUpdate = true;
        lbSelectorTarget.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(sel != null ? sel.LbTarget : null));
        lbKenndatenDisplayTarget.SetForm(sel != null ? sel.LbTarget : null);
        lbKenndatenDisplayDtr.SetForm(sel?.OriginLb);
        _suspendLbUpdate = false;
    }

    private void buttonOkay_Click(object sender, EventArgs e) {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        CommitData();
        Close();
    }

    private void CommitData() {
        // Replaces the map on ImportParams with the edited working map, then notifies listeners.
        _ip.LbMap = _lbMapWork;
        UpdateShortInfo?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler UpdateShortInfo;

    private void checkBoxCreateLocalLbFromDtr_CheckedChanged(object sender, EventArgs e) {
        // Unchecking only re-enables the target box; the target assigned while the box was checked
        // stays on the entry.
        groupBoxTarget.Enabled = !checkBoxCreateLocalLbFromDtr.Checked;
        if (checkBoxCreateLocalLbFromDtr.Checked) {
            var sel = string.IsNullOrEmpty(dataGridView.SelectedIndex) ? null : _lbMapWork[dataGridView.SelectedIndex];
            if (sel != null) {
                groupBoxTarget.Enabled = !checkBoxCreateLocalLbFromDtr.Checked;
                // Reuses the first local LB whose Kenndaten equal the origin LB's, so no new one
                // is created when a match exists.
                var exLb = _lvm.LocalLBs.Any(x => x.Kenndaten.IsEqual(sel.OriginLb.Kenndaten)) ? _lvm.LocalLBs.First(x => x.Kenndaten.IsEqual(sel.OriginLb.Kenndaten)) : null;
                if (exLb == null) {
                    // Searches for the first free "#n" number, e.g. if "#0" and "#1" are taken in
                    // LocalLBs or _createdLbs, the loop ends on "#2".
                    var itemNumber = 0;
                    var nummer = "#" + itemNumber;
                    while (_lvm.LocalLBs.Contains(nummer) || _createdLbs.Contains(nummer)) {
                        itemNumber++;
                        nummer = "#" + itemNumber;
                    }

                    // Builds the new LB from the entry's origin LB with the free number assigned.
                    Leistungsbuch l = new Leistungsbuch(sel.OriginLb) { Nummer = nummer };
                    _createdLbs.Add(l);
                    // Refreshes the collection's index so later Contains lookups see the new
                    // number.
                    _createdLbs.UpdateIndex();
                    exLb = l;
                }

                sel.LbTarget = exLb;
                lbSelectorTarget.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(sel?.LbTarget));
                lbKenndatenDisplayTarget.SetForm(sel?.LbTarget);
                // Rebuilds the grid so the row shows the new target's number.
                SetDataGrid();
            }
        }
    }

    /// <summary>
    /// Disposes the designer container when the form is disposed, before base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the grid on the left spanning five rows, with the source box, checkbox, target box
    /// and the two buttons in the columns to its right.
    /// </summary>
    private void InitializeComponent() {
        lbSelectorTarget = new LbSelector();
        lbKenndatenDisplayTarget = new LbKenndatenDisplay();
        lbKenndatenDisplayDtr = new LbKenndatenDisplay();
        dataGridView = new AvaDataGridView();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        groupBoxSource = new GroupBox();
        var sourceLayout = new TableLayoutPanel {
            Dock = DockStyle.Fill,
            Margin = Padding.Empty,
            ColumnCount = 1,
            RowCount = 1,
            Name = "sourceLayout"
        };
        sourceLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        sourceLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        groupBoxTarget = new GroupBox();
        var targetLayout = new TableLayoutPanel {
            Dock = DockStyle.Fill,
            Margin = Padding.Empty,
            ColumnCount = 1,
            RowCount = 2,
            Name = "targetLayout"
        };
        targetLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        targetLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        targetLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanel1 = new TableLayoutPanel();
        checkBoxCreateLocalLbFromDtr = new CheckBox();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        groupBoxSource.SuspendLayout();
        groupBoxTarget.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // lbSelectorTarget
        // 
        lbSelectorTarget.AllowCreateNew = false;
        lbSelectorTarget.Dock = DockStyle.Fill;
        lbSelectorTarget.Location = new Point(9, 22);
        lbSelectorTarget.Margin = Padding.Empty;
        lbSelectorTarget.Name = "lbSelectorTarget";
        lbSelectorTarget.SelectorMode = LbSelector.LbSelectorMode.Select;
        lbSelectorTarget.Size = new Size(336, 25);
        lbSelectorTarget.TabIndex = 3;
        // 
        // lbKenndatenDisplayTarget
        // 
        lbKenndatenDisplayTarget.Dock = DockStyle.Fill;
        lbKenndatenDisplayTarget.Location = new Point(9, 62);
        lbKenndatenDisplayTarget.Margin = Padding.Empty;
        lbKenndatenDisplayTarget.MinimumSize = new Size(0, 0);
        lbKenndatenDisplayTarget.Name = "lbKenndatenDisplayTarget";
        lbKenndatenDisplayTarget.Size = new Size(336, 90);
        lbKenndatenDisplayTarget.TabIndex = 2;
        lbKenndatenDisplayTarget.TabStop = false;
        // 
        // lbKenndatenDisplayDtr
        // 
        lbKenndatenDisplayDtr.Dock = DockStyle.Fill;
        lbKenndatenDisplayDtr.Location = new Point(9, 33);
        lbKenndatenDisplayDtr.Margin = Padding.Empty;
        lbKenndatenDisplayDtr.MinimumSize = new Size(0, 0);
        lbKenndatenDisplayDtr.Name = "lbKenndatenDisplayDtr";
        lbKenndatenDisplayDtr.Size = new Size(336, 90);
        lbKenndatenDisplayDtr.TabIndex = 4;
        lbKenndatenDisplayDtr.TabStop = false;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(4, 3);
        dataGridView.Margin = new Padding(3, 3, 3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        tableLayoutPanel1.SetRowSpan(dataGridView, 5);
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = default(AvaSelectionMode);
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(438, 386);
        dataGridView.TabIndex = 5;
        dataGridView.VirtualMode = true;
        dataGridView.SelectedRowChanged += dataGridView_SelectionChanged;
        // 
        // buttonOkay
        // 
        buttonOkay.Location = new Point(596, 365);
        buttonOkay.Margin = new Padding(3, 3, 3, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.Anchor = AnchorStyles.Right;
        buttonOkay.TabIndex = 6;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Location = new Point(702, 365);
        buttonCancel.Margin = new Padding(3, 3, 3, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Anchor = AnchorStyles.Right;
        buttonCancel.TabIndex = 7;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // groupBoxSource
        // 
        tableLayoutPanel1.SetColumnSpan(groupBoxSource, 3);
        sourceLayout.Controls.Add(lbKenndatenDisplayDtr, 0, 0);
        groupBoxSource.Controls.Add(sourceLayout);
        groupBoxSource.Dock = DockStyle.Fill;
        groupBoxSource.Enabled = false;
        groupBoxSource.Location = new Point(450, 3);
        groupBoxSource.Margin = new Padding(3, 3, 3, 3);
        groupBoxSource.Name = "groupBoxSource";
        groupBoxSource.Padding = new Padding(4, 3, 4, 3);
        groupBoxSource.Size = new Size(350, 126);
        groupBoxSource.TabIndex = 8;
        groupBoxSource.TabStop = false;
        groupBoxSource.Text = "LB - Datenträger";
        // 
        // groupBoxTarget
        // 
        groupBoxTarget.Dock = DockStyle.Fill;
        tableLayoutPanel1.SetColumnSpan(groupBoxTarget, 3);
        targetLayout.Controls.Add(lbSelectorTarget, 0, 0);
        targetLayout.Controls.Add(lbKenndatenDisplayTarget, 0, 1);
        groupBoxTarget.Controls.Add(targetLayout);
        groupBoxTarget.Enabled = false;
        groupBoxTarget.Location = new Point(450, 115);
        groupBoxTarget.Margin = new Padding(3, 3, 3, 3);
        groupBoxTarget.Name = "groupBoxTarget";
        groupBoxTarget.Padding = new Padding(4, 3, 4, 3);
        groupBoxTarget.Size = new Size(350, 156);
        groupBoxTarget.TabIndex = 9;
        groupBoxTarget.TabStop = false;
        groupBoxTarget.Text = "LB - Ziel";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 4;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146f));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        tableLayoutPanel1.Controls.Add(buttonOkay, 2, 4);
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanel1.Controls.Add(groupBoxTarget, 1, 2);
        tableLayoutPanel1.Controls.Add(buttonCancel, 3, 4);
        tableLayoutPanel1.Controls.Add(groupBoxSource, 1, 0);
        tableLayoutPanel1.Controls.Add(checkBoxCreateLocalLbFromDtr, 1, 1);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 132f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 162f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel1.Size = new Size(804, 392);
        tableLayoutPanel1.TabIndex = 10;
        // 
        // checkBoxCreateLocalLbFromDtr
        // 
        checkBoxCreateLocalLbFromDtr.AutoSize = true;
        tableLayoutPanel1.SetColumnSpan(checkBoxCreateLocalLbFromDtr, 3);
        checkBoxCreateLocalLbFromDtr.Enabled = false;
        checkBoxCreateLocalLbFromDtr.Location = new Point(449, 91);
        checkBoxCreateLocalLbFromDtr.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxCreateLocalLbFromDtr.Margin = new Padding(3, 0, 3, 0);
        checkBoxCreateLocalLbFromDtr.Name = "checkBoxCreateLocalLbFromDtr";
        checkBoxCreateLocalLbFromDtr.Size = new Size(309, 18);
        checkBoxCreateLocalLbFromDtr.TabIndex = 10;
        checkBoxCreateLocalLbFromDtr.Text = "Lokales LB aus Datenträger-Informationen verwenden";
        checkBoxCreateLocalLbFromDtr.UseVisualStyleBackColor = true;
        checkBoxCreateLocalLbFromDtr.CheckedChanged += checkBoxCreateLocalLbFromDtr_CheckedChanged;
        // 
        // FormLbAssign
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(804, 392);
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(3, 3, 3, 3);
        MinimizeBox = false;
        MinimumSize = new Size(820, 431);
        Name = "FormLbAssign";
        Text = "LB - Zuweisung";
        Load += FormLbAssign_Load;
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        groupBoxSource.ResumeLayout(false);
        groupBoxTarget.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }
}
