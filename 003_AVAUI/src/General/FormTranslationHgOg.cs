/*
 * Shows a dialog for editing one language's translations of the Stichwort text of every position
 * whose Typ is at or below PosTyp.Og. On load, and again after each language switch, it builds two
 * parallel collections from the project translations. One is kept as a baseline and the other
 * receives grid edits, and IsDirty compares the two. Changing the language or closing the form
 * with unsaved edits asks whether to save. CommitData writes the edited collection back for the
 * currently selected language.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using AVAUI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AVAUI.General;

public class FormTranslationHgOg : LanbeVio.UiControls.AvaForm
{
    private readonly ProjectPositionTranslation _projectTranslations;
    private readonly PositionCollection _positions;
    private readonly TranslationHgOgCollection _originalDataSet;
    private readonly TranslationHgOgCollection _currentDataSet;
    private string _selectedLanguage;

    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private LanbeVio.UiControls.AvaButton buttonOk;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    private AVALibrary.Localization.LangUi.ComboBoxLanguage comboBoxLanguage;

    /// <summary>
    /// True once any grid edit has made the edited collection differ from the baseline loaded for
    /// the current language.
    /// </summary>
    private bool IsDirty => !_originalDataSet.IsEqual(_currentDataSet);


    public FormTranslationHgOg(LanbeVio.DataControl dc, PositionCollection positions, string selectedLanguage, ProjectPositionTranslation projectTranslations) : base(dc, "WsFormTranslationHgOg", "", false)
    {
        InitializeComponent();
        _projectTranslations = projectTranslations;
        _positions = positions;
        _originalDataSet = [];
        _currentDataSet = [];
        _selectedLanguage = selectedLanguage;
    }

 #region Event Handler

    private void FormTranslationHgOg_Load(object sender, EventArgs e)
    {
        comboBoxLanguage.ShowEmpty = false;
        comboBoxLanguage.InitializeComboBox(LocalizationManager.Languages, true, LocalizationManager.SelectedTranslationLanguage);
        comboBoxLanguage.ValueChanged += ComboBoxLanguageOnValueChanged;
        // Replaces the constructor's language with the combo's initial selection, so the form
        // always starts on LocalizationManager.SelectedTranslationLanguage.
        _selectedLanguage = comboBoxLanguage.LangId;
        // Column setup must run before the data is loaded and shown, because the translation
        // column header reads _selectedLanguage.
        InitDataGridView();
        InitFormDataModel();
        SetDataGrid();
    }
    private void InitFormDataModel()
    {
        // Both sets are rebuilt on every language change, so the baseline always matches the
        // language now shown.
        _currentDataSet.Clear();
        _originalDataSet.Clear();
        foreach (var posIndex in _positions.Where(p => p.Typ <= PosTyp.Og))
        {
            string translation = _projectTranslations.GetGroupTranslation(posIndex, _selectedLanguage);
            string stichwort = posIndex.Stichwort;
            // Separate instances go into each set, so editing an item in _currentDataSet never
            // changes its baseline twin.
            _currentDataSet.Add(new TranslationHgOgUiData(posIndex, stichwort, translation));
            _originalDataSet.Add(new TranslationHgOgUiData(posIndex, stichwort, translation));
        }
    }

    private void ComboBoxLanguageOnValueChanged(object sender, LanbeVio.EventArgsTyped<Language> e)
    {
        if (IsDirty)
        {
            DialogResult result = LanbeVio.UiControls.AvaMessageBox.Show(Resources.DefaultQSaveChanges, LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                // Cancel puts the combo back on the previous language and keeps the unsaved edits
                // in the grid.
                comboBoxLanguage.Value = LocalizationManager.GetLangById(_selectedLanguage);
                return;
            }
            else if (result == DialogResult.Yes)
            {
                // Yes commits under the old language, because _selectedLanguage is only updated
                // below. No skips the commit, and the reload below then discards the edits.
                CommitData();
            }
        }
        _selectedLanguage = comboBoxLanguage.LangId;
        dataGridView.SetColumnHeaderText("Übersetzung", $"{Resources.FormTranslationHgOg_ColTranslation}: {LocalizationManager.Languages[_selectedLanguage]}");
        InitFormDataModel();
        SetDataGrid();
    }
 #endregion

 #region Data Grid View

    private void InitDataGridView()
    {
        dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
        // PosIndex is a hidden key column that row selection and the cell jump map both use to
        // identify a row.
        dataGridView.InitDataColumns(["Position", "PosIndex", "Original", "Übersetzung"]);
        dataGridView.SetHiddenColumn("PosIndex");
        dataGridView.SetColumn("Position", Resources.FormTranslationHgOg_ColPosition, LanbeVio.UiControls.DataGrid.AvaDataType.Text, 50, false, true, true, false);
        dataGridView.SetColumn("Original", Resources.FormTranslationHgOg_ColOriginal, LanbeVio.UiControls.DataGrid.AvaDataType.Text, 200, true, true, true, false);
        dataGridView.SetColumn("Übersetzung", $"{Resources.FormTranslationHgOg_ColTranslation}: {LocalizationManager.Languages[_selectedLanguage]}", LanbeVio.UiControls.DataGrid.AvaDataType.Text, 200, true, false, true, false);
        dataGridView.SetSingleSelect("PosIndex", true);
        // Maps each visible column to the Übersetzung column, keyed by PosIndex. Only the
        // Übersetzung entry has its flag set to true.
        dataGridView.CellJumpInfo = new Dictionary<string, LanbeVio.UiControls.DataGrid.EditCellJumpInfo>
        {
            {"Position", new LanbeVio.UiControls.DataGrid.EditCellJumpInfo("Position", "Übersetzung", false, "PosIndex") },
            {"Original", new LanbeVio.UiControls.DataGrid.EditCellJumpInfo("Original", "Übersetzung", false, "PosIndex") },
            {"Übersetzung", new LanbeVio.UiControls.DataGrid.EditCellJumpInfo("Übersetzung", "Übersetzung", true, "PosIndex") }
        };

    }
    private void SetDataGrid()
    {
        // Rows are cleared before the bulk load so a reload does not append duplicates.
        dataGridView.DataTable.Rows.Clear();

        dataGridView.DataTable.BeginLoadData();
        foreach (TranslationHgOgUiData data in _currentDataSet)
        {
            DataRow dr = dataGridView.DataTable.NewRow();
            SetRow(dr, data);
            dataGridView.DataTable.Rows.Add(dr);
        }
        dataGridView.DataTable.EndLoadData();
    }

    private static void SetRow(DataRow dr, TranslationHgOgUiData data)
    {
        dr.BeginEdit();
        dr["Position"] = data.Position;
        dr["Original"] = data.BezeichnungOriginal;
        dr["Übersetzung"] = data.BezeichnungTranslated;
        dr["PosIndex"] = data.PosIndex;
        dr.EndEdit();
    }
    private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        // Because && binds tighter than ||, this returns while a current cell is still in edit
        // mode, or for the header row (RowIndex -1).
        if (dataGridView.CurrentCell != null && dataGridView.IsCurrentCellInEditMode || e.RowIndex == -1) { return; }
        // The item is found by the selected PosIndex key, which TranslationHgOgUiData exposes as
        // its Index, and not by the row position.
        string posIndex = dataGridView.SelectedIndex;
        _currentDataSet[posIndex].BezeichnungTranslated = dataGridView.Rows[e.RowIndex].Cells["Übersetzung"].Value.ToString();
    }
 #endregion

    private void FormTraslationHgOg_FormClosing(object sender, FormClosingEventArgs e)
    {
        // With no changes the form closes without a prompt or a commit.
        if (!IsDirty) { return; }
        // Closing with OK commits without asking. Cancel or the window's close box prompts first:
        // Cancel keeps the form open, No closes without saving, and Yes falls through to the
        // commit.
        if (DialogResult != DialogResult.OK)
        {
            DialogResult result = LanbeVio.UiControls.AvaMessageBox.Show(Resources.DefaultQSaveChanges, LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (result == DialogResult.No)
            {
                return;
            }
        }
        CommitData();
    }

    public void CommitData()
    {
        // Entries whose PosIndex is no longer in _positions are skipped, so only positions that
        // still exist are written.
        foreach (var entry in _currentDataSet.Where(d => _positions.Contains(d.PosIndex)))
        {
            _projectTranslations.SetGroupTranslation(_positions[entry.PosIndex], _selectedLanguage, entry.BezeichnungTranslated);
        }
    }

 #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out three rows: the language combo at 30 px, the grid filling the rest across both
    /// columns, and 30 px for the OK and cancel buttons.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        buttonOk = new LanbeVio.UiControls.AvaButton();
        buttonCancel = new LanbeVio.UiControls.AvaButton();
        comboBoxLanguage = new AVALibrary.Localization.LangUi.ComboBoxLanguage();
        tableLayoutPanel.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel.Controls.Add(buttonOk, 0, 2);
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 2);
        tableLayoutPanel.Controls.Add(comboBoxLanguage, 0, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(489, 365);
        tableLayoutPanel.TabIndex = 0;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanel.SetColumnSpan(dataGridView, 2);
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(3, 33);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowTemplate.Height = 24;
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(483, 299);
        dataGridView.TabIndex = 1;
        dataGridView.VirtualMode = true;
        dataGridView.CellEndEdit += dataGridView_CellEndEdit;
        // 
        // buttonOk
        // 
        buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOk.DialogResult = DialogResult.OK;
        buttonOk.Location = new Point(280, 338);
        buttonOk.Name = "buttonOk";
        buttonOk.TabIndex = 0;
        buttonOk.Text = "Okay";
        buttonOk.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(386, 338);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // comboBoxLanguage
        // 
        comboBoxLanguage.Location = new Point(3, 3);
        comboBoxLanguage.MaximumSize = new Size(0, 0);
        comboBoxLanguage.MinimumSize = new Size(0, 0);
        comboBoxLanguage.Name = "comboBoxLanguage";
        comboBoxLanguage.Size = new Size(190, 21);
        comboBoxLanguage.TabIndex = 2;
        comboBoxLanguage.Value = null;
        // 
        // FormTranslationHgOg
        // 
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
        ClientSize = new Size(489, 365);
        Controls.Add(tableLayoutPanel);
        Name = "FormTranslationHgOg";
        Text = "Gruppenstichworte übersetzen";
        FormClosing += FormTraslationHgOg_FormClosing;
        Load += FormTranslationHgOg_Load;
        tableLayoutPanel.ResumeLayout(false);
        ((ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }
 #endregion

 #region Data Classes
    /// <summary>
    /// One grid row: the printed position number, the original Stichwort and the editable
    /// translation, keyed by PosIndex.
    /// </summary>
    public class TranslationHgOgUiData : IAvaCollectionItem
    {
        public TranslationHgOgUiData(LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass posIndex, string stichwort, string translation)
        {
            PosIndex = posIndex.PosIndex;
            Position = posIndex.PrintPosNumber(false, "Z", false);
            BezeichnungOriginal = stichwort;
            BezeichnungTranslated = translation;
        }

        public string Position { get; set; }
        public string BezeichnungOriginal { get; set; }
        public string BezeichnungTranslated { get; set; }
        public string Index => PosIndex;
        public string PosIndex = "";

        /// <summary>
        /// Equality ignores BezeichnungOriginal, so only a changed translation, position text or
        /// key makes the form dirty.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not TranslationHgOgUiData data) { return false; }
            return (PosIndex == data.PosIndex && Position == data.Position && BezeichnungTranslated == data.BezeichnungTranslated);
        }
    }

    public class TranslationHgOgCollection : AvaCollection<TranslationHgOgUiData>
    {
        protected override AvaCollection<TranslationHgOgUiData> GetCollectionConstructor()
        {
            return new TranslationHgOgCollection();
        }

        /// <summary>
        /// Copying items is not supported here. Calling this throws InvalidOperationException.
        /// </summary>
        protected override TranslationHgOgUiData Copy(TranslationHgOgUiData item)
        {
            throw new System.InvalidOperationException();
        }

        public TranslationHgOgCollection() : base(true) { }
    }
#endregion
}
