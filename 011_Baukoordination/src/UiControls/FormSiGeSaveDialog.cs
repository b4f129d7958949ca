/*
 * A modal WinForms dialog that lets the user pick a project and Leistungsverzeichnis in a project
 * tree browser, then renames the given SiGe object's Id to that choice. On OK, if either name
 * changed, it requests a project lock and, when an .sgx file already exists at the new path, asks
 * whether to overwrite it. A lock failure, an exception or a "No" answer restores both old names
 * and sets a flag. FormClosing consumes that flag to keep the dialog open, so the user can choose
 * again.
 */
using System;
using System.Windows.Forms;
using Baukoordination.DataTypes;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.UiControls;
using LanbeVio.Logics;
using AVALibrary.ExchangeUi;

namespace Baukoordination.UiControls
{
	public class FormSiGeSaveDialog : AvaForm, ISaveOperation
	{
		private string _fileName;
		private string _directoryPath;

		public string DirectoryPath
		{
			// Falls back to the browser's current directory until a value is set explicitly.
			get => _directoryPath ?? projectTreeBrowser.DirectoryPath;
			set => _directoryPath = value;
		}

		public string FileName
		{
			// Without an explicit name, the last segment of the browser's directory is used, e.g.
			// "C:\Projekte\Bau1" gives "Bau1".
			get => _fileName ?? System.IO.Path.GetFileName(projectTreeBrowser.DirectoryPath);
			set => _fileName = value;
		}

		public string RootDirectory => projectTreeBrowser.SelectedProjectPath;

		private readonly AvaError _ae;

		private readonly SiGeClass _siGe;

        /// <summary>
        /// Set by buttonOK_Click when the save must not go ahead; read and reset once by
        /// FormClosing.
        /// </summary>
        private bool _cancelClosing;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private AbisTextBox textboxSearch;
		private AvaButton buttonSuche;
		private AvaButton buttonOK;
		private AvaButton buttonAbbrechen;
		private ProjectTreeBrowser projectTreeBrowser;
		private Label label1;
		private AvaComboBox comboBoxLeistungsverzeichnis;
		private Label label2;
		private AvaComboBox comboBoxProjekt;
		private GroupBox groupBox1;
		private TableLayoutPanel tableLayoutPanelExisting;

		public FormSiGeSaveDialog(DataControl dc, SiGeClass siGe)
			: base(dc, "240", false)
		{
			_ae = new AvaError("SiGe-Projekt speichern ...");
			_siGe = siGe;
            _cancelClosing = false;
			InitializeComponent();
		}

		private void FormSiGeSaveDialog_Load(object sender, EventArgs e)
		{
			projectTreeBrowser.InitComboboxControls(comboBoxProjekt, comboBoxLeistungsverzeichnis);
			projectTreeBrowser.InitializeControl(Dc, LogicProjectIndex.FileType.SigeFile, _ae, Dc.ConfigPrg.EnableMultipleProjectPaths);
			projectTreeBrowser.InitializeProjectShortInfo(null);
			projectTreeBrowser.InitializeSearchBar(textboxSearch, buttonSuche);

			projectTreeBrowser.SelectedProjectChanged += ProjectTreeBrowserOnSelectedProjectChanged;
			// This adds the delegate that the form's UpdateRecentProjects event holds at Load
			// time, so handlers subscribed to the form after Load are not forwarded from the
			// browser.
			projectTreeBrowser.UpdateRecentProjects += UpdateRecentProjects;
		}

		private void ProjectTreeBrowserOnSelectedProjectChanged(object sender, EventArgs e)
		{
			// Runs on each selection change, so OK stays enabled only while a project name is
			// selected.
			buttonOK.Enabled = !string.IsNullOrEmpty(projectTreeBrowser.ProjectName);
		}

		private void FormSiGeSaveDialog_Shown(object sender, EventArgs e)
		{
			textboxSearch.Focus();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form starts closing it after this handler returns;
			// each failing branch below sets _cancelClosing so FormClosing cancels that close.
			DialogResult = DialogResult.OK;
			string oldName = _siGe.Id.Name;
			string oldLvName = _siGe.Id.LeistungsverzeichnisName;
			// The Id is renamed before the checks, and every failing branch restores both names
			// from oldName and oldLvName.
			_siGe.Id.Name = projectTreeBrowser.ProjectName;
			_siGe.Id.LeistungsverzeichnisName = projectTreeBrowser.LvName;

            try
            {
                var err = new AvaError("Speichern unter");
                if (oldName != _siGe.Id.Name
                    || oldLvName != _siGe.Id.LeistungsverzeichnisName)
                {
                    // The lock is requested only when the name or LV changed, so saving under the
                    // same identity skips both the lock and the overwrite prompt.
                    if (!Dc.SetProjectLock(_siGe.Id.ProjektDirectoryPath, ProjectType.SiGe, true, err))
                    {
                        err.ShowReportWhenError(Dc, "Fehler beim Speichern", false);
                        _siGe.Id.Name = oldName;
                        _siGe.Id.LeistungsverzeichnisName = oldLvName;
                        _cancelClosing = true;
                        return;
                    }
                }

                // The target file keeps the project file path but takes the .sgx extension, e.g.
                // "X\Bau1.abc" becomes "X\Bau1.sgx".
                var saString = System.IO.Path.ChangeExtension(_siGe.Id.ProjektFilePath, ".sgx");
                if (oldName != _siGe.Id.Name
                    || oldLvName != _siGe.Id.LeistungsverzeichnisName)
                {
                    if (System.IO.File.Exists(saString))
                    {
                        if (AvaMessageBox.Show("Wollen Sie das bestehende SiGe-Projekt überschreiben?",
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.No)
                        {
                            _siGe.Id.Name = oldName;
                            _siGe.Id.LeistungsverzeichnisName = oldLvName;
                            // No return is needed here because this is the last step of the try
                            // block.
                            _cancelClosing = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
	            FormUtils.ShowMessageBoxError(ex.Message);
	            _siGe.Id.Name = oldName;
	            _siGe.Id.LeistungsverzeichnisName = oldLvName;
	            _cancelClosing = true;
            }
		}

		private void FormSiGeSaveDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_cancelClosing)
			{
				// Reset so that the next close attempt, such as Cancel, is not blocked.
				_cancelClosing = false;
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanel1 = new TableLayoutPanel();
			comboBoxLeistungsverzeichnis = new AvaComboBox();
			label1 = new Label();
			comboBoxProjekt = new AvaComboBox();
			label2 = new Label();
			buttonOK = new AvaButton();
			buttonAbbrechen = new AvaButton();
			groupBox1 = new GroupBox();
			tableLayoutPanelExisting = new TableLayoutPanel();
			buttonSuche = new AvaButton();
			projectTreeBrowser = new ProjectTreeBrowser();
			textboxSearch = new AbisTextBox();
			tableLayoutPanel1.SuspendLayout();
			groupBox1.SuspendLayout();
			tableLayoutPanelExisting.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel1.Controls.Add(comboBoxLeistungsverzeichnis, 1, 2);
			tableLayoutPanel1.Controls.Add(label1, 0, 2);
			tableLayoutPanel1.Controls.Add(comboBoxProjekt, 1, 1);
			tableLayoutPanel1.Controls.Add(label2, 0, 1);
			tableLayoutPanel1.Controls.Add(buttonOK, 1, 5);
			tableLayoutPanel1.Controls.Add(buttonAbbrechen, 2, 5);
			tableLayoutPanel1.Controls.Add(groupBox1, 0, 4);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.Padding = new Padding(3);
			tableLayoutPanel1.RowCount = 6;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.Size = new System.Drawing.Size(480, 415);
			tableLayoutPanel1.TabIndex = 5;
			// 
			// comboBoxLeistungsverzeichnis
			// 
			comboBoxLeistungsverzeichnis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			tableLayoutPanel1.SetColumnSpan(comboBoxLeistungsverzeichnis, 2);
			comboBoxLeistungsverzeichnis.FormattingEnabled = true;
			comboBoxLeistungsverzeichnis.Location = new System.Drawing.Point(92, 43);
			comboBoxLeistungsverzeichnis.Margin = new Padding(3, 3, 3, 3);
			comboBoxLeistungsverzeichnis.DropDownStyle = ComboBoxStyle.DropDown;
			comboBoxLeistungsverzeichnis.Name = "comboBoxLeistungsverzeichnis";
			comboBoxLeistungsverzeichnis.TabIndex = 9;
			// 
			// label1
			// 
			label1.Anchor = AnchorStyles.Left;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(5, 46);
			label1.Margin = new Padding(5, 0, 3, 0);
			label1.Name = "label1";
			label1.TabIndex = 6;
			label1.Text = "Leistungsverzeichnis";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxProjekt
			// 
			comboBoxProjekt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			tableLayoutPanel1.SetColumnSpan(comboBoxProjekt, 2);
			comboBoxProjekt.FormattingEnabled = true;
			comboBoxProjekt.Location = new System.Drawing.Point(92, 13);
			comboBoxProjekt.Margin = new Padding(3, 3, 3, 3);
			comboBoxProjekt.DropDownStyle = ComboBoxStyle.DropDown;
			comboBoxProjekt.Name = "comboBoxProjekt";
			comboBoxProjekt.TabIndex = 7;
			// 
			// label2
			// 
			label2.Anchor = AnchorStyles.Left;
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(5, 16);
			label2.Margin = new Padding(5, 0, 3, 0);
			label2.Name = "label2";
			label2.TabIndex = 8;
			label2.Text = "Projekt";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonOK
			// 
			buttonOK.Anchor = AnchorStyles.Right;
			buttonOK.Location = new System.Drawing.Point(225, 388);
			buttonOK.Name = "buttonOK";
			buttonOK.TabIndex = 3;
			buttonOK.Text = "Okay";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += buttonOK_Click;
			// 
			// buttonAbbrechen
			// 
			buttonAbbrechen.Anchor = AnchorStyles.Right;
			buttonAbbrechen.DialogResult = DialogResult.Cancel;
			buttonAbbrechen.Location = new System.Drawing.Point(331, 388);
			buttonAbbrechen.Name = "buttonAbbrechen";
			buttonAbbrechen.TabIndex = 4;
			buttonAbbrechen.Text = "Abbrechen";
			buttonAbbrechen.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			tableLayoutPanel1.SetColumnSpan(groupBox1, 3);
			groupBox1.Controls.Add(tableLayoutPanelExisting);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new System.Drawing.Point(4, 83);
			groupBox1.Margin = new Padding(3, 3, 3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new Padding(3, 3, 3, 3);
			groupBox1.Size = new System.Drawing.Size(426, 299);
			groupBox1.TabIndex = 10;
			groupBox1.TabStop = false;
			groupBox1.Text = "Bestehende Projekte";
			// 
			// tableLayoutPanelExisting
			// 
			tableLayoutPanelExisting.ColumnCount = 2;
			tableLayoutPanelExisting.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelExisting.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanelExisting.Controls.Add(buttonSuche, 1, 0);
			tableLayoutPanelExisting.Controls.Add(projectTreeBrowser, 0, 1);
			tableLayoutPanelExisting.Controls.Add(textboxSearch, 0, 0);
			tableLayoutPanelExisting.Dock = DockStyle.Fill;
			tableLayoutPanelExisting.Location = new System.Drawing.Point(4, 19);
			tableLayoutPanelExisting.Margin = new Padding(0);
			tableLayoutPanelExisting.Name = "tableLayoutPanelExisting";
			tableLayoutPanelExisting.RowCount = 2;
			tableLayoutPanelExisting.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanelExisting.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelExisting.Size = new System.Drawing.Size(418, 277);
			tableLayoutPanelExisting.TabIndex = 6;
			// 
			// buttonSuche
			// 
			buttonSuche.Anchor = AnchorStyles.Right;
			buttonSuche.Location = new System.Drawing.Point(301, 3);
			buttonSuche.Name = "buttonSuche";
			buttonSuche.TabIndex = 2;
			buttonSuche.Text = "Suchen";
			buttonSuche.UseVisualStyleBackColor = true;
			// 
			// projectTreeBrowser
			// 
			tableLayoutPanelExisting.SetColumnSpan(projectTreeBrowser, 2);
			projectTreeBrowser.Dock = DockStyle.Fill;
			projectTreeBrowser.Location = new System.Drawing.Point(0, 31);
			projectTreeBrowser.Margin = new Padding(0);
			projectTreeBrowser.Name = "projectTreeBrowser";
			projectTreeBrowser.Size = new System.Drawing.Size(418, 246);
			projectTreeBrowser.TabIndex = 5;
			// 
			// textboxSearch
			// 
			textboxSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textboxSearch.Location = new System.Drawing.Point(4, 3);
			textboxSearch.Margin = new Padding(3, 3, 3, 3);
			textboxSearch.Name = "textboxSearch";
			textboxSearch.Size = new System.Drawing.Size(286, 24);
			textboxSearch.TabIndex = 1;
			// 
			// FormSiGeSaveDialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(480, 415);
			Controls.Add(tableLayoutPanel1);
			Margin = new Padding(3, 3, 3, 3);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(496, 454);
			Name = "FormSiGeSaveDialog";
			Text = "SiGe-Projekt speichern";
			FormClosing += FormSiGeSaveDialog_FormClosing;
			Load += FormSiGeSaveDialog_Load;
			Shown += FormSiGeSaveDialog_Shown;
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			groupBox1.ResumeLayout(false);
			tableLayoutPanelExisting.ResumeLayout(false);
			tableLayoutPanelExisting.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// The explicit interface implementation forwards to Form.ShowDialog and returns the modal
		/// result.
		/// </summary>
		DialogResult ISaveOperation.ShowDialog()
		{
			return ShowDialog();
		}

		public event EventHandler UpdateRecentProjects;
	}
}
