/*
 * Lets the user map IFC project properties, given as name-to-value pairs, onto targets and write
 * the values into the project data. The constructor creates one transfer item per property with
 * target None, so every key can later be looked up in the collection. The grid shows name, value
 * and a combo box of all targets. SaveDataGrid copies the edited targets back into the items
 * before ApplyProperties writes them. The mapping is stored in the program configuration on
 * closing only if the last apply succeeded. The load button reads it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.Ifc;

public class FormIfcProjectData : AvaForm {
    private readonly Dictionary<string, string> _projectProperties;
    private readonly ProjectDataTransferItemCollection _transferItemCollection = new();
    /// <summary>
    /// Reset to false before each apply, so a failed apply after a successful one also keeps the
    /// mapping from being stored on close.
    /// </summary>
    private bool _successfulApplication;

    private System.ComponentModel.IContainer components;
    private AvaDataGridView dataGridView;
    private TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonLoadSetting;
    private AvaButton buttonApply;
    private AvaButton buttonClose;

    public FormIfcProjectData(DataControl dc, Dictionary<string, string> projectProperties) : base(dc) {
        _projectProperties = projectProperties;

        foreach (var property in _projectProperties)
            _transferItemCollection.Add(new ProjectDataTransferItem { Property = property.Key, Target = ProjectDataTransferTarget.None.FullDisplay });

        InitializeComponent();
    }

    private void FormIfcProjectData_Load(object sender, EventArgs e) {
        InitDataGrid();
        SetDataGrid();
    }

    private void buttonLoadSetting_Click(object sender, EventArgs e) {
        // Only properties present in the current data take over a stored target; stored entries
        // for other properties are ignored.
        foreach (var oldItem in Dc.ConfigPrg.IfcProjectDataTransferInfo) {
            if (_transferItemCollection.Contains(oldItem.Index))
                _transferItemCollection[oldItem.Index].Target = oldItem.Target;
        }

        // The grid is rebuilt so it shows the loaded targets.
        SetDataGrid();
    }

    private void buttonApply_Click(object sender, EventArgs e) {
        // Grid edits must be copied back first, otherwise ApplyProperties would use the targets
        // from before editing.
        SaveDataGrid();
        _successfulApplication = false;
        var errError = new AvaError(Resources.FormIfcProjectData_DataApplyTitle);
        var writtenItems = ProjectDataTransferHandler.ApplyProperties(Dc.Project.Kenndaten, Dc.Project.LocalBieter, _transferItemCollection, _projectProperties, errError);
        // A run that transfers nothing is reported as information instead of passing silently.
        if (writtenItems == 0) 
            errError.OnError(Resources.FormIfcProjectData_DataApplyTitle, ErrorType.Information, "Es wurden keine IFC-Daten übertragen!");
        // The returned flag decides in buttonClose_Click whether the mapping is stored.
        _successfulApplication = errError.ShowReportConfirmationOrError(Dc, string.Format(Resources.FormIfcProjectData_SuccessXDatafieldsApplied, writtenItems),
            "Fehler beim Übertragen der IFC-Daten");
    }

    private void buttonClose_Click(object sender, EventArgs e) {
        if (_successfulApplication) Dc.ConfigPrg.IfcProjectDataTransferInfo = _transferItemCollection;
        Close();
    }

    private void InitDataGrid() {
        //Hinterlegen der möglichen Ziele für die Projektdaten.
        List<string> transferTargets = AvaEnumType.GetAllTypes(ProjectDataTransferTarget.None).Select(x => x.FullDisplay).ToList();
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        dataGridView.InitDataColumns("Property", "Wert", "Ziel");
        dataGridView.SetColumn("Property", Resources.FormIfcProjectData_ColProperty, AvaDataType.String, 70, true, true, true);
        dataGridView.SetColumn("Wert", Resources.FormIfcProjectData_ColWert, AvaDataType.String, 70, true, true, true);
        dataGridView.SetColumn("Ziel", Resources.FormIfcProjectData_ColZiel, AvaDataType.String, 350, false, true, false);
        dataGridView.SetComboboxColumn("Ziel", transferTargets);
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
    }

    /// <summary>
    ///     Weisst dem Datatable des DataGids die von der geladenen Datei eingelesenen Daten zu.
    /// </summary>
    private void SetDataGrid() {
        // Clearing first lets this run again after loading settings without duplicating rows.
        // BeginLoadData and EndLoadData suspend notifications and constraint checks while the rows
        // are added.
        dataGridView.DataTable.Rows.Clear();
        dataGridView.DataTable.BeginLoadData();
        foreach (var property in _projectProperties) {
            DataRow dataRow = dataGridView.DataTable.NewRow();
            dataRow["Property"] = property.Key;
            dataRow["Wert"] = property.Value;
            // The lookup cannot miss, because the constructor added an item for every key of the
            // same dictionary.
            dataRow["Ziel"] = _transferItemCollection[property.Key].Target;
            dataGridView.DataTable.Rows.Add(dataRow);
        }
        dataGridView.DataTable.EndLoadData();
    }

    /// <summary>
    ///     Speichert die Daten aus dem Datagrid im Membervar
    /// </summary>
    private void SaveDataGrid() {
        foreach (DataRow dataRow in dataGridView.DataTable.Rows) {
            var newTarget = dataRow["Ziel"].ToString();
            // The Property column holds the dictionary keys, so each row maps back to its own
            // transfer item.
            _transferItemCollection[dataRow["Property"].ToString()].Target = newTarget;
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        dataGridView = new AvaDataGridView();
        tableLayoutPanel = new TableLayoutPanel();
        buttonLoadSetting = new AvaButton();
        buttonApply = new AvaButton();
        buttonClose = new AvaButton();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.BackgroundColor = SystemColors.ControlLight;
        dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel.SetColumnSpan(dataGridView, 4);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(4, 3);
        dataGridView.Margin = new Padding(3);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(925, 483);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 186F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(dataGridView, 0, 0);
        tableLayoutPanel.Controls.Add(buttonLoadSetting, 0, 1);
        tableLayoutPanel.Controls.Add(buttonApply, 2, 1);
        tableLayoutPanel.Controls.Add(buttonClose, 3, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(933, 519);
        tableLayoutPanel.TabIndex = 1;
        // 
        // buttonLoadSetting
        // 
        buttonLoadSetting.Location = new Point(4, 492);
        buttonLoadSetting.Margin = new Padding(3);
        buttonLoadSetting.Name = "buttonLoadSetting";
        buttonLoadSetting.Role = ButtonRole.Load;
        buttonLoadSetting.Anchor = AnchorStyles.Left;
        buttonLoadSetting.TabIndex = 1;
        buttonLoadSetting.Text = "Letzte Einstellung laden";
        buttonLoadSetting.UseVisualStyleBackColor = true;
        buttonLoadSetting.Click += new EventHandler(buttonLoadSetting_Click);
        // 
        // buttonApply
        // 
        buttonApply.Location = new Point(724, 492);
        buttonApply.Name = "buttonApply";
        buttonApply.Anchor = AnchorStyles.Left;
        buttonApply.TabIndex = 2;
        buttonApply.Text = "Anwenden";
        buttonApply.UseVisualStyleBackColor = true;
        buttonApply.Click += new EventHandler(buttonApply_Click);
        // 
        // buttonClose
        // 
        buttonClose.Location = new Point(830, 492);
        buttonClose.Name = "buttonClose";
        buttonClose.Anchor = AnchorStyles.Left;
        buttonClose.TabIndex = 3;
        buttonClose.Text = "Schließen";
        buttonClose.UseVisualStyleBackColor = true;
        buttonClose.Click += new EventHandler(buttonClose_Click);
        // 
        // FormIfcProjectData
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(933, 519);
        Controls.Add(tableLayoutPanel);
        Margin = new Padding(4, 3, 4, 3);
        MinimizeBox = false;
        Name = "FormIfcProjectData";
        Text = "IFC-Projektdaten";
        Load += new EventHandler(FormIfcProjectData_Load);
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
