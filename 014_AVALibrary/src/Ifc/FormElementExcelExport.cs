/*
 * Asks for the target file and two options of an IFC-to-Excel export and returns them to the
 * caller through public fields. As the form loads it opens the save dialog at once, and cancelling
 * that dialog closes the form, so the caller gets no OK result. The constructor takes the initial
 * checkbox states. The fields are read from the controls again only in the Okay handler, so
 * FilePath stays null unless Okay was clicked. SetFileDialog is static and can prepare any file
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio;
using System.Linq;
using LanbeVio.DataTypes;

namespace AVALibrary.Ifc {
	/// <summary>
	/// Dialog zur Abfrage von Einstellungen für den IFC-2-Excel-Export.
	/// </summary>
	public class FormElementExcelExport : Form {
		public bool IncludeProjectData;
		public bool OnlyCheckedElements;
		public string FilePath;

		public FormElementExcelExport(bool onlyCheckedInitial = false) {
			InitializeComponent();
			SetSaveDialog();
            IncludeProjectData = checkBoxIncludeProjectData.Checked;
            OnlyCheckedElements = checkBoxExportOnlyCheckedElements.Checked;
            // The caller can force the "only checked elements" option on; field and checkbox are
            // set together so they agree before the form is shown.
            if (onlyCheckedInitial) {
	            OnlyCheckedElements = checkBoxExportOnlyCheckedElements.Checked = true;
            }
		}

        /// <summary>
        /// EventHandler für OK-Button.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;         //setzten ist wichtig, sonst wird in der Hauptroutine als Abbruch interpertiert
            FilePath = textBoxFilePath.Text;
            IncludeProjectData = checkBoxIncludeProjectData.Checked;
            OnlyCheckedElements = checkBoxExportOnlyCheckedElements.Checked;
            Close();
        }
        /// <summary>
        /// EventHandler für Button zum Dateipfad auswählen.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            // Cancelling keeps the path already in the text box.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                textBoxFilePath.Text = saveFileDialog.FileName;
        }

        private void FormElementExcelExport_Load(object sender, EventArgs e)
        {
            // The user picks a file before the form is shown; choosing one fills the text box and
            // keeps the form open.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFilePath.Text = saveFileDialog.FileName;
                return;
            }
            Close();
        }

        /// <summary>
        /// Weisst den Speicherdialog einen Standardpfad und Dateityp zu.
        /// </summary>
        private void SetSaveDialog()
        {
            // If the text box is still empty at this point, the dialog falls back to the name
            // IFC-Daten.xlsx.
            SetFileDialog(saveFileDialog, "Massenberechnung speichern", 
                textBoxFilePath.Text);
            saveFileDialog.InitialDirectory = Globals.Path3dMassen;
        }

		/// <summary>
		/// Zuordnen von notwendigen Daten für Dateidialog.
		/// </summary>
		public static void SetFileDialog(FileDialog fileDialog, string title, string defaultFile) {
			fileDialog.Title = title;
			// A catch-all filter is offered only when opening files; for a SaveFileDialog it stays
			// empty.
			string filterAll = (fileDialog is OpenFileDialog) ? "Alle Dateien(*.*)| *.*" : "";
			string filterExcel = "Excel - Dateien(*.xlsx)| *.xlsx; *.XLSX";

			string[] filters = [filterExcel, filterAll];
			// Empty entries are dropped so no trailing separator is left: a SaveFileDialog gets
			// only the Excel pair, while an OpenFileDialog gets the Excel pair, then '|', then the
			// all-files pair.
			fileDialog.Filter = string.Join("|", filters.Where(s => !string.IsNullOrEmpty(s)));

			if (!string.IsNullOrEmpty(defaultFile))
				fileDialog.FileName = defaultFile;
			else
				fileDialog.FileName = "IFC-Daten.xlsx";

			fileDialog.FilterIndex = 0;
		}
		#region Form designer code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormElementExcelExport));
            tableLayoutPanel = new TableLayoutPanel();
            buttonSelectFile = new AvaButton();
            textBoxFilePath = new SydanixTextBox();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            checkBoxIncludeProjectData = new CheckBox();
            checkBoxExportOnlyCheckedElements = new CheckBox();
            saveFileDialog = new SaveFileDialog();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonSelectFile, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxFilePath, 0, 0);
            tableLayoutPanel.Controls.Add(checkBoxIncludeProjectData, 0, 1);
            tableLayoutPanel.Controls.Add(checkBoxExportOnlyCheckedElements, 0, 2);
            tableLayoutPanel.Controls.Add(buttonCancel, 1, 4);
            tableLayoutPanel.Controls.Add(buttonOkay, 0, 4);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(495, 148);
            tableLayoutPanel.TabIndex = 0;
            // 
            // buttonSelectFile
            // 
            buttonSelectFile.Image = (Image)resources.GetObject("buttonSelectFile.Image");
            buttonSelectFile.Location = new Point(394, 3);
            buttonSelectFile.Margin = new Padding(3);
            buttonSelectFile.Name = "buttonSelectFile";
            buttonSelectFile.Role = ButtonRole.Folder;
            buttonSelectFile.TabIndex = 4;
            buttonSelectFile.UseVisualStyleBackColor = true;
            buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // textBoxFilePath
            // 
            textBoxFilePath.Location = new Point(4, 3);
            textBoxFilePath.Margin = new Padding(3);
            textBoxFilePath.Name = "textBoxFilePath";
            textBoxFilePath.Size = new Size(382, 24);
            textBoxFilePath.TabIndex = 3;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.DialogResult = DialogResult.Cancel;
            buttonOkay.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            buttonOkay.Location = new Point(287, 124);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 5;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += new EventHandler(buttonOkay_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            buttonCancel.Location = new Point(393, 124);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeProjectData
            // 
            checkBoxIncludeProjectData.AutoSize = true;
            checkBoxIncludeProjectData.Location = new Point(4, 37);
            checkBoxIncludeProjectData.Margin = new Padding(3, 0, 3, 0);
            checkBoxIncludeProjectData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxIncludeProjectData.Name = "checkBoxIncludeProjectData";
            checkBoxIncludeProjectData.Size = new Size(219, 19);
            checkBoxIncludeProjectData.TabIndex = 7;
            checkBoxIncludeProjectData.Text = "Allgemeine Projektdaten exportieren";
            checkBoxIncludeProjectData.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportOnlyCheckedElements
            // 
            checkBoxExportOnlyCheckedElements.AutoSize = true;
            checkBoxExportOnlyCheckedElements.Location = new Point(4, 64);
            checkBoxExportOnlyCheckedElements.Margin = new Padding(3, 0, 3, 0);
            checkBoxExportOnlyCheckedElements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxExportOnlyCheckedElements.Name = "checkBoxExportOnlyCheckedElements";
            checkBoxExportOnlyCheckedElements.Size = new Size(219, 19);
            checkBoxExportOnlyCheckedElements.TabIndex = 8;
            checkBoxExportOnlyCheckedElements.Text = "Nur angehakte Elemente exportieren";
            checkBoxExportOnlyCheckedElements.UseVisualStyleBackColor = true;
            // 
            // FormElementExcelExport
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(495, 148);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(511, 187);
            Name = "FormElementExcelExport";
            Text = "IFC-Datei als Excel exportieren";
            Load += new EventHandler(FormElementExcelExport_Load);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);

		}
        #endregion

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
		private SydanixTextBox textBoxFilePath;
		private AvaButton buttonSelectFile;
		private AvaButton buttonOkay;
		private AvaButton buttonCancel;
		private CheckBox checkBoxIncludeProjectData;
		private CheckBox checkBoxExportOnlyCheckedElements;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
	}
}
