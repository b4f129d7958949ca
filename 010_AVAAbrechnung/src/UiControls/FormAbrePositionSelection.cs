/*
 * Shows a dialog for picking one billing position. The grid lists only positions that have a unit
 * set and that belong to the group chosen in the group selector. On load the grid columns are
 * built first, then the selector is set up and the rows are filled. The selector's change event
 * refills the grid. On Okay, the hidden PosIndex of the selected row is looked up in the project's
 * positions, and the match is left in SelectedPosIndex for the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AVAAbrechnung.Properties;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;

namespace AVAAbrechnung.UiControls;

public class FormAbrePositionSelection : AvaForm
{
    /// <summary>
    /// Result read by the caller after the dialog closes; it stays null when the selected key has
    /// no matching position.
    /// </summary>
    public PositionsIndexClass SelectedPosIndex = null;
    private readonly AbreProjectData _abreData;
    private readonly PositionsIndexClass _initialPosIndex;

    private System.ComponentModel.IContainer components;
    private AvaDataGridView dataGridView;
    private GroupSelector groupSelector;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private TableLayoutPanel tableLayoutPanel1;

    public FormAbrePositionSelection(LanbeVio.DataControl dc, AbreProjectData abreData, PositionsIndexClass initialPosIndex) : base(dc, null, false)
    {
        _abreData = abreData;
        _initialPosIndex = initialPosIndex;
        InitializeComponent();
    }

    /// <summary>
    /// Columns must exist before SetDataGrid adds rows. The selector is initialised before the fill
    /// because the row filter asks it for the selected group.
    /// </summary>
    private void FormAbrePositionSelection_Load(object sender, EventArgs e)
    {
        InitDataGrid();
        groupSelector.InitControl(_abreData, GroupSelector.Mode.Sheets, false, true);
        groupSelector.SelectedPosChanged += GroupSelectorOnSelectedPosChanged;
        SetDataGrid();
        if (_initialPosIndex != null)
        {
            // Runs after the grid is filled, so the initial position can be preselected among the
            // loaded rows.
            dataGridView.SelectedIndex = _initialPosIndex.PosIndex;
        }
    }

    private void GroupSelectorOnSelectedPosChanged(object sender, EventArgs e)
    {
        SetDataGrid();
    }

    private void InitDataGrid()
    {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        // PosIndex is kept as a hidden column and made the single-select key. That makes
        // SelectedIndex return a PosIndex, which buttonOkay_Click uses as the lookup key.
        dataGridView.InitDataColumns("Position", "PosIndex", "Stichwort", "EH", "P");
        dataGridView.SetColumn("Position", Resources.FormAbrePositionSelection_ColPosition, AvaDataType.Text,
            _abreData.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormAbrePositionSelection_ColPosition), false, true);
        dataGridView.SetHiddenColumn("PosIndex");
        dataGridView.SetColumn("Stichwort", Resources.FormAbrePositionSelection_ColStichwort, AvaDataType.Text, 100, true, true, true, false);
        dataGridView.SetColumn("EH", Resources.FormAbrePositionSelection_ColEinheit, AvaDataType.Text, _abreData.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true);
        dataGridView.SetColumn("P", Resources.FormAbrePositionSelection_ColPosTyp, AvaDataType.Text, 40, false, true, true, false);
        dataGridView.SetSingleSelect("PosIndex");
    }

    private void SetDataGrid()
    {
        // Clearing first makes every group change replace the rows instead of appending to them.
        // BeginLoadData/EndLoadData bracket the bulk insert.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();
        // Positions without a set unit are never listed, whatever group is selected.
        foreach (Position pos in _abreData.Positions.Where(item => EinheitClass.IsSet(item.Einheit) && groupSelector.IsPosInSelectedGroup(item)).ToList())
        {
            DataRow dr = dataGridView.DataTable.NewRow();
            SetDataRow(dr, pos);
            dataGridView.DataTable.Rows.Add(dr);
        }
        dataGridView.DataTable.EndLoadData();
        dataGridView.PerformFormat();
    }

    private void SetDataRow(DataRow dr, Position pos)
    {
        dr.BeginEdit();
        dr["Position"] = ((TextIndexClass)pos).PrintPosNumber(false, "Z");
        dr["PosIndex"] = ((PositionsIndexClass)pos).PosIndex;
        dr["Stichwort"] = pos.Stichwort;
        // The direct cast throws InvalidCastException for any listed position that is not an
        // AbrePosition.
        dr["P"] = ((AbrePosition)pos).Art.ShortDisplay;
        dr["EH"] = EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
        dr.EndEdit();
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        // The key is checked with Contains before indexing, so an empty or unknown selection does
        // not reach the indexer.
        var key = dataGridView.SelectedIndex;
        if (_abreData.Positions.Contains(key))
        {
            SelectedPosIndex = _abreData.Positions[key];
        } else
        {
            // Without a match, SelectedPosIndex is left unchanged and Close is not called here.
            return;
        }
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        dataGridView = new AvaDataGridView();
        groupSelector = new GroupSelector();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        tableLayoutPanel1 = new TableLayoutPanel();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel1.SetColumnSpan(dataGridView, 3);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(4, 66);
        dataGridView.Margin = new Padding(3, 3, 3, 3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(640, 239);
        dataGridView.TabIndex = 2;
        dataGridView.VirtualMode = true;
        // 
        // groupSelector
        // 
        tableLayoutPanel1.SetColumnSpan(groupSelector, 3);
        groupSelector.Dock = DockStyle.Fill;
        groupSelector.EnableUlg = false;
        groupSelector.HideStichwort = false;
        groupSelector.Location = new Point(2, 2);
        groupSelector.Margin = new Padding(2);
        groupSelector.Name = "groupSelector";
        groupSelector.Size = new Size(644, 59);
        groupSelector.TabIndex = 56;
        // 
        // buttonOkay
        // 
        buttonOkay.Location = new Point(439, 311);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 57;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(545, 311);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 58;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel1.Controls.Add(groupSelector, 0, 0);
        tableLayoutPanel1.Controls.Add(buttonCancel, 2, 2);
        tableLayoutPanel1.Controls.Add(buttonOkay, 1, 2);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 3;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 63F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new Size(648, 338);
        tableLayoutPanel1.TabIndex = 59;
        // 
        // FormAbrePositionSelection
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(648, 338);
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(4, 3, 4, 3);
        MinimizeBox = false;
        Name = "FormAbrePositionSelection";
        Text = "Positionen auswählen";
        Load += FormAbrePositionSelection_Load;
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
