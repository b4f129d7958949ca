/*
 * A dialog that lists the Obergruppe entries whose parent is the currently selected Hauptgruppe of
 * an ILvManagement. It lets the user create, edit, copy or delete them, toggle their united state
 * and remove the structure level. Load builds the grid, fills it from _lgm and selects the initial
 * entry. Each child FormObergruppeNeu dialog reports back through SelectedOgUpdate into UpdateOg,
 * which reloads the grid and revalidates the united state. Rows map back to model objects through
 * the hidden Index column. The form reports changes outward through its three events, and on
 * closing it sends the row selected at that moment.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;

namespace AVALibrary.GroupUi
{
  public class FormObergruppe : AvaForm
  {
    /// <summary>
    /// Gates the New, Edit, Copy and Delete buttons, the united checkbox visibility on load, and
    /// the remove-level button.
    /// </summary>
    private readonly bool _allowCreateNew;
    private readonly ILvManagement _lgm;
    private readonly Obergruppe _initialOg;
    private bool _ignoreOgZusammengefasst;
    private System.ComponentModel.IContainer components;
    private CheckBox checkBoxOgUnited;
    private AvaButton buttonKopieren;
    private AvaButton buttonEdit;
    private AvaButton buttonDelete;
    private AvaButton buttonNeueOG;
    private AvaButton buttonOk;
    private AvaDataGridView dataGridView;
    private FolderBrowserDialog folderBrowserDialog1;
    private TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonRemoveStructureLevel;

    /// <summary>
    /// Setting true hides the united checkbox.
    /// </summary>
    public bool IgnoreOgZusammengefasst
    {
      set
      {
        this._ignoreOgZusammengefasst = value;
        this.checkBoxOgUnited.Visible = !this._ignoreOgZusammengefasst;
      }
      get => this._ignoreOgZusammengefasst;
    }

    /// <summary>
    /// Forwarded to child dialogs' ProjectPositionUpdate and raised directly after the Og level is
    /// removed.
    /// </summary>
    public event EventHandler ProjectPositionsUpdated;

    /// <summary>
    /// Raised with null after a delete or level removal, and with the current selection when the
    /// form closes.
    /// </summary>
    public event EventHandler<EventArgsTyped<Obergruppe>> SelectedOgUpdate;

    /// <summary>
    /// Raised only when OgZusammenfassen reports success.
    /// </summary>
    public event EventHandler UnitedOgChanged;

    public FormObergruppe(
      DataControl dc,
      bool allowCreateNew,
      ILvManagement lgm,
      Obergruppe initialOg)
      : base(dc, "WsFormObergruppe", "19", false)
    {
      // Must run before SetSettingSpecificStrings, which writes texts onto the controls created
      // here.
      this.InitializeComponent();
      this.SetSettingSpecificStrings();
      this._allowCreateNew = allowCreateNew;
      this._lgm = lgm;
      this._initialOg = initialOg;
    }

    private void FormObergruppe_Load(object sender, EventArgs e)
    {
      // Chained assignment: all four buttons and the checkbox visibility take the value of
      // _allowCreateNew.
      this.buttonDelete.Enabled = this.checkBoxOgUnited.Visible = this._allowCreateNew;
      this.buttonKopieren.Enabled = this.buttonDelete.Enabled;
      this.buttonEdit.Enabled = this.buttonKopieren.Enabled;
      this.buttonNeueOG.Enabled = this.buttonEdit.Enabled;
      // Columns must exist before rows are added, and rows must exist before a row can be
      // selected.
      this.InitDataGrid();
      this.SetDataGrid();
      this.SetSelectedOgInDgv(this._initialOg);
      this.checkBoxOgUnited.Checked = this._lgm.GetUnitedOg(this._lgm.SelectedHg);
    }

    private void SetSettingSpecificStrings()
    {
      this.Text = VersionSpecific.OgShort;
      this.buttonNeueOG.Text = string.Format(Resources.NewXxx, VersionSpecific.OgShort);
      this.checkBoxOgUnited.Text = string.Format(Resources.XxUnited, VersionSpecific.OgShort);
      this.buttonRemoveStructureLevel.Text = string.Format(Resources.RemoveXxLevel, VersionSpecific.OgShort);
    }

    private void InitDataGrid()
    {
      this.dataGridView.InitDataTable(this.Dc.ConfigPrg.UiP);
      this.dataGridView.InitDataColumns(new object[4]
      {
        "Index",
        "OG",
        "Name",
        "LB"
      });
      // Index stays hidden but is the single-select key, so dataGridView.SelectedIndex yields the
      // key that GetSelectedObergruppe looks up.
      this.dataGridView.SetHiddenColumn("Index");
      this.dataGridView.SetColumn("OG", VersionSpecific.OgShort, AvaDataType.Integer, 40, false, true, true, false);
      this.dataGridView.SetColumn("Name", Resources.FormObergruppe_ColName, AvaDataType.Integer, 80, true, true, true, false);
      this.dataGridView.SetColumn("LB", Resources.FormObergruppe_ColLb, AvaDataType.Integer, 40, false, true, true, false);
      this.dataGridView.SetSingleSelect("Index", true);
      this.dataGridView.ContextMenuItems = new ContextMenuMapContainer();
      this.dataGridView.InitExportOutput(this.Dc, VersionSpecific.OgShort);
    }

    private void SetDataGrid()
    {
      // Rebuilds the table from scratch on every call, bracketed by BeginLoadData/EndLoadData, so
      // it can be repeated after each change.
      this.dataGridView.DataTable.BeginLoadData();
      this.dataGridView.DataTable.Rows.Clear();
      foreach (Obergruppe obergruppe in this._lgm.Obergruppen)
      {
        // Only Obergruppen under the selected Hauptgruppe are listed.
        if (this._lgm.SelectedHg == obergruppe.HauptgruppeParent)
        {
          DataRow row = this.dataGridView.DataTable.NewRow();
          row["Index"] = obergruppe.Index;
          row["OG"] = obergruppe.Nummer;
          row["Name"] = obergruppe.Bezeichnung;
          row["LB"] = obergruppe.Leistungsbuch.Nummer;
          this.dataGridView.DataTable.Rows.Add(row);
        }
      }
      this.dataGridView.Sort(this.dataGridView.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
      this.dataGridView.DataTable.EndLoadData();
      // Visible only with zero Hauptgruppen and exactly one Obergruppe. For example, 0 Hg and 1 Og
      // shows it, while 0 Hg and 2 Og hides it.
      this.buttonRemoveStructureLevel.Visible = this._allowCreateNew && this._lgm.Hauptgruppen.Count == 0 && this._lgm.Obergruppen.Count == 1;
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void buttonNeueOG_Click(object sender, EventArgs e)
    {
      using (FormObergruppeNeu FObergruppeNeu = new FormObergruppeNeu(this.Dc, null, FormObergruppeNeu.FormMode.New, this._lgm))
      {
        // The new-entry dialog forwards position updates only when positions already exist and no
        // Obergruppe exists yet.
        if (this._lgm.Positions.Count > 0 && this._lgm.Obergruppen.Count == 0)
          FObergruppeNeu.ProjectPositionUpdate += this.ProjectPositionsUpdated;
        FObergruppeNeu.SelectedOgUpdate += new EventHandler<EventArgsTyped<Obergruppe>>(this.UpdateOg);
        FObergruppeNeu.ShowDialog();
      }
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      Obergruppe selectedObergruppe = this.GetSelectedObergruppe();
      if (selectedObergruppe == null)
        return;
      AvaError avaError = new AvaError(string.Format(Resources.TitleStructureDelete, VersionSpecific.Og));
      // An Obergruppe used by any position is not removed, and the refusal is logged as
      // Information.
      if (selectedObergruppe.IsOGinUse(this._lgm.Positions))
      {
        avaError.OnError(VersionSpecific.OgShort + " " + selectedObergruppe.Nummer, ErrorType.Information, string.Format(Resources.StructureIsInUse, VersionSpecific.Og));
      }
      else
      {
        // Captured before the grid is rebuilt so the same row position is reselected. With 3 rows
        // and row 2 deleted, only 2 rows remain, so index 2 fails the range check and the last row
        // (1) is selected.
        int selectedRowIndex = this.dataGridView.SelectedRowIndex;
        new LogicGroup(this._lgm).RemoveObergruppe(selectedObergruppe, avaError);
        EventHandler<EventArgsTyped<Obergruppe>> selectedOgUpdate = this.SelectedOgUpdate;
        if (selectedOgUpdate != null)
          selectedOgUpdate(this, new EventArgsTyped<Obergruppe>(null));
        this.SetDataGrid();
        this.SetSelectedOgInDgv(selectedRowIndex);
      }
      // Runs in both branches, so the in-use message and any removal errors share one report.
      avaError.ShowReportWhenError(this.Dc, string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Og), true);
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
      Obergruppe selectedObergruppe = this.GetSelectedObergruppe();
      if (selectedObergruppe == null)
        return;
      using (FormObergruppeNeu formObergruppeNeu = new FormObergruppeNeu(this.Dc, selectedObergruppe, FormObergruppeNeu.FormMode.Edit, this._lgm))
      {
        formObergruppeNeu.SelectedOgUpdate += new EventHandler<EventArgsTyped<Obergruppe>>(this.UpdateOg);
        formObergruppeNeu.ProjectPositionUpdate += this.ProjectPositionsUpdated;
        formObergruppeNeu.ShowDialog();
      }
    }

    private void buttonKopieren_Click(object sender, EventArgs e)
    {
      Obergruppe selectedObergruppe = this.GetSelectedObergruppe();
      if (selectedObergruppe == null)
        return;
      using (FormObergruppeNeu FObergruppeNeu = new FormObergruppeNeu(this.Dc, selectedObergruppe, FormObergruppeNeu.FormMode.Copy, this._lgm))
      {
        FObergruppeNeu.ProjectPositionUpdate += this.ProjectPositionsUpdated;
        FObergruppeNeu.SelectedOgUpdate += new EventHandler<EventArgsTyped<Obergruppe>>(this.UpdateOg);
        FObergruppeNeu.ShowDialog();
      }
    }

    private void checkBoxOGZusam_Click(object sender, EventArgs e)
    {
      AvaError avaError = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural));
      // The Click event fires after the checkbox has toggled, so Checked already holds the
      // requested state.
      bool united = this._lgm.OgZusammenfassen(this.Dc, this._lgm.SelectedHg, this.checkBoxOgUnited.Checked, avaError);
      avaError.ShowReportWhenError(this.Dc, string.Format(Resources.FormHgOg_ErrorUnitingStructureX, VersionSpecific.OgPlural), false);
      if (united)
      {
        EventHandler unitedOgChanged = this.UnitedOgChanged;
        if (unitedOgChanged != null)
          unitedOgChanged(this, EventArgs.Empty);
        // Resyncs the checkbox from the model rather than trusting the clicked state.
        this.checkBoxOgUnited.Checked = this._lgm.GetUnitedOg(this._lgm.SelectedHg);
      }
    }

    /// <summary>
    /// Returns null when the grid key is not in Obergruppen, for example when nothing is selected.
    /// </summary>
    private Obergruppe GetSelectedObergruppe() => this._lgm.Obergruppen.Contains(this.dataGridView.SelectedIndex) ? this._lgm.Obergruppen[this.dataGridView.SelectedIndex] : null;

    private void SetSelectedOgInDgv(Obergruppe og)
    {
      int rowIndex = -1;
      // An empty grid has nothing to select.
      if (this.dataGridView.RowCount == 0)
        return;
      if (og != null)
        rowIndex = this.dataGridView.GetRowPerColumnValue("OG", og.Nummer)?.Index ?? -1;
      this.SetSelectedOgInDgv(rowIndex);
    }

    private void SetSelectedOgInDgv(int rowIndex = -1)
    {
      // Only an index inside the current row count is selected directly, and anything else falls
      // back to the last row.
      if (rowIndex != -1 && this.dataGridView.RowCount > rowIndex)
        this.dataGridView.SelectRow(rowIndex);
      else
        this.dataGridView.SelectLastRow();
    }

    private void FormObergruppe_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Fires on every close path, including OK, the window's close button and the close after
      // level removal.
      EventHandler<EventArgsTyped<Obergruppe>> selectedOgUpdate = this.SelectedOgUpdate;
      if (selectedOgUpdate == null)
        return;
      selectedOgUpdate(this, new EventArgsTyped<Obergruppe>(this.GetSelectedObergruppe()));
    }

    private void UpdateOg(object sender, EventArgsTyped<Obergruppe> e)
    {
      // Reloads first so the new or edited Obergruppe can be selected and the united check sees
      // current data.
      this.SetDataGrid();
      this.SetSelectedOgInDgv(e.Value);
      if (this._lgm.GetUnitedOg(this._lgm.SelectedHg))
      {
        AvaError error = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural));
        this._lgm.ValidateOgZusammenfassen(this.Dc, this._lgm.SelectedHg, error);
        // If the changed entries can no longer stay united, the checkbox is cleared and the click
        // handler is called to apply the un-uniting through OgZusammenfassen with Checked false.
        if (!error.IsSuccessful(true))
        {
          this.checkBoxOgUnited.Checked = false;
          this.checkBoxOGZusam_Click(this, EventArgs.Empty);
          error.ShowReportWhenError(this.Dc, string.Format(Resources.FormObergruppe_StructureCantStayUnited, VersionSpecific.OgPlural), true);
        }
      }
      // Reloads a second time because un-uniting may have changed the entries.
      this.SetDataGrid();
      this.SetSelectedOgInDgv(e.Value);
    }

    /// <summary>
    /// The Delete key goes through the button, so it takes the same path as a click.
    /// </summary>
    private void dataGridView_DeleteKeyPressed(object sender, EventArgs e) => this.buttonDelete.PerformClick();

    private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // A double-click on a row that maps to no Obergruppe does not confirm the dialog.
      if (this.GetSelectedObergruppe() == null)
        return;
      this.buttonOk.PerformClick();
    }

    private void buttonRemoveStructureLevel_Click(object sender, EventArgs e)
    {
      AvaError avaError = new AvaError(this.buttonRemoveStructureLevel.Text);
      // Events fire and the form closes only when OptimizeStructure reports that the Og level was
      // the one removed. Otherwise only the error report is shown.
      if (LogicGroup.OptimizeStructure(this._lgm, avaError) == PosTyp.Og)
      {
        EventHandler projectPositionsUpdated = this.ProjectPositionsUpdated;
        if (projectPositionsUpdated != null)
          projectPositionsUpdated(this, EventArgs.Empty);
        EventHandler<EventArgsTyped<Obergruppe>> selectedOgUpdate = this.SelectedOgUpdate;
        if (selectedOgUpdate != null)
          selectedOgUpdate(this, new EventArgsTyped<Obergruppe>(null));
        avaError.ShowReportWhenError(this.Dc, string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Og), true);
        // Closing raises FormClosing, which sends SelectedOgUpdate a second time with whatever row
        // is still selected.
        this.Close();
      }
      else
        avaError.ShowReportWhenError(this.Dc, string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Og), true);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.checkBoxOgUnited = new System.Windows.Forms.CheckBox();
        this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.buttonOk = new LanbeVio.UiControls.AvaButton();
        this.buttonNeueOG = new LanbeVio.UiControls.AvaButton();
        this.buttonDelete = new LanbeVio.UiControls.AvaButton();
        this.buttonEdit = new LanbeVio.UiControls.AvaButton();
        this.buttonKopieren = new LanbeVio.UiControls.AvaButton();
        this.buttonRemoveStructureLevel = new LanbeVio.UiControls.AvaButton();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // checkBoxOgUnited
        // 
        this.checkBoxOgUnited.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.checkBoxOgUnited.AutoSize = true;
        this.checkBoxOgUnited.Location = new System.Drawing.Point(426, 333);
        this.checkBoxOgUnited.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.checkBoxOgUnited.Name = "checkBoxOgUnited";
        this.checkBoxOgUnited.Size = new System.Drawing.Size(146, 24);
        this.checkBoxOgUnited.TabIndex = 27;
        this.checkBoxOgUnited.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.checkBoxOgUnited.UseVisualStyleBackColor = true;
        this.checkBoxOgUnited.Click += new System.EventHandler(this.checkBoxOGZusam_Click);
        // 
        // dataGridView
        // 
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeRows = false;
        this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
        this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
        this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanel.SetColumnSpan(this.dataGridView, 2);
        this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView.EnableCompactMode = false;
        this.dataGridView.Location = new System.Drawing.Point(3, 3);
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = "dataGridView";
        this.dataGridView.ReadOnly = true;
        this.dataGridView.RowHeadersVisible = false;
        this.tableLayoutPanel.SetRowSpan(this.dataGridView, 5);
        this.dataGridView.SelectedIndex = "";
        this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
        this.dataGridView.ShowCellToolTips = false;
        this.dataGridView.Size = new System.Drawing.Size(569, 324);
        this.dataGridView.TabIndex = 21;
        this.dataGridView.VirtualMode = true;
        this.dataGridView.DeleteKeyPressed += new System.EventHandler(this.dataGridView_DeleteKeyPressed);
        this.dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 3;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.Controls.Add(this.buttonEdit, 2, 1);
        this.tableLayoutPanel.Controls.Add(this.buttonDelete, 2, 3);
        this.tableLayoutPanel.Controls.Add(this.dataGridView, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.buttonNeueOG, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.buttonOk, 2, 5);
        this.tableLayoutPanel.Controls.Add(this.buttonKopieren, 2, 2);
        this.tableLayoutPanel.Controls.Add(this.checkBoxOgUnited, 1, 5);
        this.tableLayoutPanel.Controls.Add(this.buttonRemoveStructureLevel, 0, 5);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 6;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(681, 360);
        this.tableLayoutPanel.TabIndex = 29;
        // 
        // buttonOk
        // 
        this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOk.Location = new System.Drawing.Point(578, 333);
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.TabIndex = 22;
        this.buttonOk.Text = "Okay";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // buttonNeueOG
        // 
        this.buttonNeueOG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonNeueOG.Location = new System.Drawing.Point(578, 3);
        this.buttonNeueOG.Name = "buttonNeueOG";
        this.buttonNeueOG.TabIndex = 23;
        this.buttonNeueOG.UseVisualStyleBackColor = true;
        this.buttonNeueOG.Click += new System.EventHandler(this.buttonNeueOG_Click);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonDelete.Location = new System.Drawing.Point(578, 93);
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.TabIndex = 26;
        this.buttonDelete.Text = "Löschen";
        this.buttonDelete.UseVisualStyleBackColor = true;
        this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
        // 
        // buttonEdit
        // 
        this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonEdit.Location = new System.Drawing.Point(578, 33);
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.TabIndex = 24;
        this.buttonEdit.Text = "Korrektur ...";
        this.buttonEdit.UseVisualStyleBackColor = true;
        this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
        // 
        // buttonKopieren
        // 
        this.buttonKopieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonKopieren.Location = new System.Drawing.Point(578, 63);
        this.buttonKopieren.Name = "buttonKopieren";
        this.buttonKopieren.TabIndex = 25;
        this.buttonKopieren.Text = "Kopieren ...";
        this.buttonKopieren.UseVisualStyleBackColor = true;
        this.buttonKopieren.Click += new System.EventHandler(this.buttonKopieren_Click);
        // 
        // buttonRemoveStructureLevel
        // 
        this.buttonRemoveStructureLevel.Location = new System.Drawing.Point(3, 333);
        this.buttonRemoveStructureLevel.Name = "buttonRemoveStructureLevel";
        this.buttonRemoveStructureLevel.Role = LanbeVio.UiControls.ButtonRole.Plain;
        this.buttonRemoveStructureLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.buttonRemoveStructureLevel.TabIndex = 28;
        this.buttonRemoveStructureLevel.UseVisualStyleBackColor = true;
        this.buttonRemoveStructureLevel.Visible = false;
        this.buttonRemoveStructureLevel.Click += new System.EventHandler(this.buttonRemoveStructureLevel_Click);
        // 
        // FormObergruppe
        // 
        this.AcceptButton = this.buttonOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(681, 360);
        this.Controls.Add(this.tableLayoutPanel);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(697, 398);
        this.Name = "FormObergruppe";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormObergruppe_FormClosing);
        this.Load += new System.EventHandler(this.FormObergruppe_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }
  }
}
