using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.BkIndex
{
	partial class FormBkIndexManager
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			dataGridViewData = new AvaDataGridView();
			tableLayoutPanel1 = new TableLayoutPanel();
			dataGridViewBki = new AvaDataGridView();
			label4 = new Label();
			dateTimePickerFrom = new AbisYearMonthPicker();
			label5 = new Label();
			dateTimePickerTo = new AbisYearMonthPicker();
			buttonApplyTimespan = new AvaButton();
			groupBox1 = new GroupBox();
			textBoxAbminderung = new AbisMengenTextBox();
			label2 = new Label();
			textBoxSelectedBki = new AbisTextBox();
			label1 = new Label();
			label7 = new Label();
			label6 = new Label();
			abisYearMonthPickerTestPreisbasis = new AbisYearMonthPicker();
			textBoxTestResult = new AbisPercentTextBox();
			abisYearMonthPickerTestTime = new AbisYearMonthPicker();
			buttonTesst = new AvaButton();
			buttonAddBki = new AvaButton();
			buttonEditBki = new AvaButton();
			buttonRemoveBki = new AvaButton();
			buttonVerkettung = new AvaButton();
			buttonOkay = new AvaButton();
			buttonCancel = new AvaButton();
			tabControl = new TabControl();
			tabPageBkIndex = new TabPage();
			tabPageImportExcel = new TabPage();
			tabPageZuweisung = new TabPage();
			tableLayoutPanel2 = new TableLayoutPanel();
			statusStrip1 = new StatusStrip();
			progressBar = new ToolStripProgressBar();
			statusLabel = new AvaStatusLabel();
			avaErrorProvider1 = new AvaErrorProvider();
			((System.ComponentModel.ISupportInitialize)dataGridViewData).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataGridViewBki).BeginInit();
			groupBox1.SuspendLayout();
			tabControl.SuspendLayout();
			tabPageBkIndex.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)avaErrorProvider1).BeginInit();
			SuspendLayout();
			// 
			// dataGridViewData
			// 
			dataGridViewData.AllowUserToAddRows = false;
			dataGridViewData.AllowUserToDeleteRows = false;
			dataGridViewData.AllowUserToResizeRows = false;
			dataGridViewData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableLayoutPanel1.SetColumnSpan(dataGridViewData, 5);
			dataGridViewData.Dock = DockStyle.Fill;
			dataGridViewData.EnableCompactMode = false;
			dataGridViewData.Location = new Point(3, 248);
			dataGridViewData.MultiSelect = false;
			dataGridViewData.Name = "dataGridViewData";
			dataGridViewData.RowHeadersVisible = false;
			dataGridViewData.RowTemplate.Height = 24;
			dataGridViewData.SelectedIndex = "";
			dataGridViewData.SelectionMode = AvaSelectionMode.SingleSelection;
			dataGridViewData.ShowCellToolTips = false;
			dataGridViewData.Size = new Size(768, 287);
			dataGridViewData.TabIndex = 1;
			dataGridViewData.VirtualMode = true;
			dataGridViewData.CellBeginEdit += dataGridViewData_CellBeginEdit;
			dataGridViewData.CellEnter += dataGridViewData_CellEnter;
			dataGridViewData.CellValidating += dataGridViewData_CellValidating;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 6;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.Controls.Add(dataGridViewBki, 0, 0);
			tableLayoutPanel1.Controls.Add(dataGridViewData, 0, 5);
			tableLayoutPanel1.Controls.Add(label4, 0, 4);
			tableLayoutPanel1.Controls.Add(dateTimePickerFrom, 1, 4);
			tableLayoutPanel1.Controls.Add(label5, 2, 4);
			tableLayoutPanel1.Controls.Add(dateTimePickerTo, 3, 4);
			tableLayoutPanel1.Controls.Add(buttonApplyTimespan, 4, 4);
			tableLayoutPanel1.Controls.Add(groupBox1, 5, 5);
			tableLayoutPanel1.Controls.Add(buttonAddBki, 5, 0);
			tableLayoutPanel1.Controls.Add(buttonEditBki, 5, 1);
			tableLayoutPanel1.Controls.Add(buttonRemoveBki, 5, 2);
			tableLayoutPanel1.Controls.Add(buttonVerkettung, 5, 3);
			tableLayoutPanel1.Cursor = Cursors.IBeam;
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(4, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 6;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
			tableLayoutPanel1.Size = new Size(986, 538);
			tableLayoutPanel1.TabIndex = 2;
			// 
			// dataGridViewBki
			// 
			dataGridViewBki.AllowUserToAddRows = false;
			dataGridViewBki.AllowUserToDeleteRows = false;
			dataGridViewBki.AllowUserToResizeRows = false;
			dataGridViewBki.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewBki.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableLayoutPanel1.SetColumnSpan(dataGridViewBki, 5);
			dataGridViewBki.Dock = DockStyle.Fill;
			dataGridViewBki.EnableCompactMode = false;
			dataGridViewBki.Location = new Point(3, 3);
			dataGridViewBki.MultiSelect = false;
			dataGridViewBki.Name = "dataGridViewBki";
			dataGridViewBki.RowHeadersVisible = false;
			tableLayoutPanel1.SetRowSpan(dataGridViewBki, 4);
			dataGridViewBki.RowTemplate.Height = 24;
			dataGridViewBki.SelectedIndex = "";
			dataGridViewBki.SelectionMode = AvaSelectionMode.SingleSelection;
			dataGridViewBki.ShowCellToolTips = false;
			dataGridViewBki.Size = new Size(768, 209);
			dataGridViewBki.TabIndex = 6;
			dataGridViewBki.VirtualMode = true;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Dock = DockStyle.Fill;
			label4.Location = new Point(3, 218);
			label4.Margin = new Padding(3);
			label4.Name = "label4";
			label4.Size = new Size(154, 24);
			label4.TabIndex = 63;
			label4.Text = "Anzeigebereich Daten von";
			label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerFrom
			// 
			dateTimePickerFrom.CustomFormat = "MM/yyyy";
			dateTimePickerFrom.Dock = DockStyle.Fill;
			dateTimePickerFrom.Format = DateTimePickerFormat.Custom;
			dateTimePickerFrom.Location = new Point(163, 218);
			dateTimePickerFrom.Name = "dateTimePickerFrom";
			dateTimePickerFrom.ShowUpDown = true;
			dateTimePickerFrom.Size = new Size(90, 23);
			dateTimePickerFrom.TabIndex = 61;
			dateTimePickerFrom.Value = new DateTime(2024, 11, 1, 0, 0, 0, 0);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Dock = DockStyle.Fill;
			label5.Location = new Point(259, 218);
			label5.Margin = new Padding(3);
			label5.Name = "label5";
			label5.Size = new Size(41, 24);
			label5.TabIndex = 64;
			label5.Text = "bis";
			label5.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerTo
			// 
			dateTimePickerTo.CustomFormat = "MM/yyyy";
			dateTimePickerTo.Dock = DockStyle.Fill;
			dateTimePickerTo.Format = DateTimePickerFormat.Custom;
			dateTimePickerTo.Location = new Point(306, 218);
			dateTimePickerTo.Name = "dateTimePickerTo";
			dateTimePickerTo.ShowUpDown = true;
			dateTimePickerTo.Size = new Size(90, 23);
			dateTimePickerTo.TabIndex = 62;
			dateTimePickerTo.Value = new DateTime(2024, 11, 1, 0, 0, 0, 0);
			// 
			// buttonApplyTimespan
			// 
			buttonApplyTimespan.Location = new Point(402, 218);
			buttonApplyTimespan.Name = "buttonApplyTimespan";
			buttonApplyTimespan.Size = new Size(100, 24);
			buttonApplyTimespan.TabIndex = 65;
			buttonApplyTimespan.Text = "Aktualisieren";
			buttonApplyTimespan.UseVisualStyleBackColor = true;
			buttonApplyTimespan.Click += buttonApplyTimespan_Click;
			// 
			// groupBox1
			// 
			groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			groupBox1.Controls.Add(textBoxAbminderung);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(textBoxSelectedBki);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(label7);
			groupBox1.Controls.Add(label6);
			groupBox1.Controls.Add(abisYearMonthPickerTestPreisbasis);
			groupBox1.Controls.Add(textBoxTestResult);
			groupBox1.Controls.Add(abisYearMonthPickerTestTime);
			groupBox1.Controls.Add(buttonTesst);
			groupBox1.Location = new Point(777, 248);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new Padding(4, 3, 4, 3);
			groupBox1.Size = new Size(204, 203);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			groupBox1.Text = "UR% ermitteln";
			// 
			// textBoxAbminderung
			// 
			textBoxAbminderung.BackColor = Color.FromArgb(230, 255, 230);
			textBoxAbminderung.DecimalDigits = 2;
			textBoxAbminderung.DecimalValue = 1.00m;
			textBoxAbminderung.Location = new Point(82, 136);
			textBoxAbminderung.MaxValue = 0m;
			textBoxAbminderung.MinValue = 0m;
			textBoxAbminderung.Name = "textBoxAbminderung";
			textBoxAbminderung.Size = new Size(50, 24);
			textBoxAbminderung.TabIndex = 75;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(12, 140);
			label2.Name = "label2";
			label2.Size = new Size(53, 15);
			label2.TabIndex = 74;
			label2.Text = "Abmind.";
			// 
			// textBoxSelectedBki
			// 
			textBoxSelectedBki.Location = new Point(57, 31);
			textBoxSelectedBki.Name = "textBoxSelectedBki";
			textBoxSelectedBki.Size = new Size(139, 24);
			textBoxSelectedBki.TabIndex = 73;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 35);
			label1.Name = "label1";
			label1.Size = new Size(24, 15);
			label1.TabIndex = 72;
			label1.Text = "BKI";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new Point(12, 111);
			label7.Name = "label7";
			label7.Size = new Size(51, 15);
			label7.TabIndex = 71;
			label7.Text = "Ziel-Zeit";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(12, 81);
			label6.Name = "label6";
			label6.Size = new Size(58, 15);
			label6.TabIndex = 70;
			label6.Text = "Preisbasis";
			// 
			// abisYearMonthPickerTestPreisbasis
			// 
			abisYearMonthPickerTestPreisbasis.CustomFormat = "MM/yyyy";
			abisYearMonthPickerTestPreisbasis.Format = DateTimePickerFormat.Custom;
			abisYearMonthPickerTestPreisbasis.Location = new Point(82, 74);
			abisYearMonthPickerTestPreisbasis.Name = "abisYearMonthPickerTestPreisbasis";
			abisYearMonthPickerTestPreisbasis.ShowUpDown = true;
			abisYearMonthPickerTestPreisbasis.Size = new Size(97, 23);
			abisYearMonthPickerTestPreisbasis.TabIndex = 69;
			abisYearMonthPickerTestPreisbasis.Value = new DateTime(2024, 11, 1, 0, 0, 0, 0);
			// 
			// textBoxTestResult
			// 
			textBoxTestResult.BackColor = SystemColors.Control;
			textBoxTestResult.DecimalDigits = 4;
			textBoxTestResult.DecimalValue = 0.00m;
			textBoxTestResult.Location = new Point(118, 167);
			textBoxTestResult.MaxValue = 100m;
			textBoxTestResult.MinValue = 0m;
			textBoxTestResult.Name = "textBoxTestResult";
			textBoxTestResult.ReadOnly = true;
			textBoxTestResult.Size = new Size(78, 24);
			textBoxTestResult.TabIndex = 68;
			// 
			// abisYearMonthPickerTestTime
			// 
			abisYearMonthPickerTestTime.CustomFormat = "MM/yyyy";
			abisYearMonthPickerTestTime.Format = DateTimePickerFormat.Custom;
			abisYearMonthPickerTestTime.Location = new Point(82, 106);
			abisYearMonthPickerTestTime.Name = "abisYearMonthPickerTestTime";
			abisYearMonthPickerTestTime.ShowUpDown = true;
			abisYearMonthPickerTestTime.Size = new Size(97, 23);
			abisYearMonthPickerTestTime.TabIndex = 67;
			abisYearMonthPickerTestTime.Value = new DateTime(2024, 11, 1, 0, 0, 0, 0);
			// 
			// buttonTesst
			// 
			buttonTesst.Location = new Point(12, 166);
			buttonTesst.Name = "buttonTesst";
			buttonTesst.Size = new Size(100, 24);
			buttonTesst.TabIndex = 66;
			buttonTesst.Text = "UR% testen";
			buttonTesst.UseVisualStyleBackColor = true;
			buttonTesst.Click += buttonTest_Click;
			// 
			// buttonAddBki
			// 
			buttonAddBki.Location = new Point(777, 3);
			buttonAddBki.Name = "buttonAddBki";
			buttonAddBki.Size = new Size(100, 24);
			buttonAddBki.TabIndex = 66;
			buttonAddBki.Text = "Hinzufügen";
			buttonAddBki.UseVisualStyleBackColor = true;
			buttonAddBki.Click += buttonAddBki_Click;
			// 
			// buttonEditBki
			// 
			buttonEditBki.Location = new Point(777, 33);
			buttonEditBki.Name = "buttonEditBki";
			buttonEditBki.Size = new Size(100, 24);
			buttonEditBki.TabIndex = 69;
			buttonEditBki.Text = "Editieren";
			buttonEditBki.UseVisualStyleBackColor = true;
			buttonEditBki.Click += buttonEditBki_Click;
			// 
			// buttonRemoveBki
			// 
			buttonRemoveBki.Location = new Point(777, 63);
			buttonRemoveBki.Name = "buttonRemoveBki";
			buttonRemoveBki.Size = new Size(100, 24);
			buttonRemoveBki.TabIndex = 68;
			buttonRemoveBki.Text = "Entfernen";
			buttonRemoveBki.UseVisualStyleBackColor = true;
			buttonRemoveBki.Click += buttonRemoveBki_Click;
			// 
			// buttonVerkettung
			// 
			buttonVerkettung.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonVerkettung.Location = new Point(777, 188);
			buttonVerkettung.Name = "buttonVerkettung";
			buttonVerkettung.Role = ButtonRole.Secondary;
			buttonVerkettung.Size = new Size(180, 24);
			buttonVerkettung.TabIndex = 70;
			buttonVerkettung.Text = "Verkettungsfaktoren ...";
			buttonVerkettung.UseVisualStyleBackColor = true;
			buttonVerkettung.Click += buttonVerkettung_Click;
			// 
			// buttonOkay
			// 
			buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonOkay.Location = new Point(799, 581);
			buttonOkay.Name = "buttonOkay";
			buttonOkay.Size = new Size(100, 24);
			buttonOkay.TabIndex = 2;
			buttonOkay.Text = "Speichern";
			buttonOkay.UseVisualStyleBackColor = true;
			buttonOkay.Click += buttonOkay_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(905, 581);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(100, 24);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "Schließen";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			tableLayoutPanel2.SetColumnSpan(tabControl, 3);
			tabControl.Controls.Add(tabPageBkIndex);
			tabControl.Controls.Add(tabPageImportExcel);
			tabControl.Controls.Add(tabPageZuweisung);
			tabControl.Dock = DockStyle.Fill;
			tabControl.Location = new Point(3, 3);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(1002, 572);
			tabControl.TabIndex = 66;
			tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
			// 
			// tabPageBkIndex
			// 
			tabPageBkIndex.Controls.Add(tableLayoutPanel1);
			tabPageBkIndex.Location = new Point(4, 24);
			tabPageBkIndex.Name = "tabPageBkIndex";
			tabPageBkIndex.Padding = new Padding(4, 3, 4, 3);
			tabPageBkIndex.Size = new Size(994, 544);
			tabPageBkIndex.TabIndex = 0;
			tabPageBkIndex.Text = "Baukostenindex";
			tabPageBkIndex.UseVisualStyleBackColor = true;
			// 
			// tabPageImportExcel
			// 
			tabPageImportExcel.Location = new Point(4, 24);
			tabPageImportExcel.Name = "tabPageImportExcel";
			tabPageImportExcel.Padding = new Padding(4, 3, 4, 3);
			tabPageImportExcel.Size = new Size(994, 544);
			tabPageImportExcel.TabIndex = 1;
			tabPageImportExcel.Text = "Datenimport";
			tabPageImportExcel.UseVisualStyleBackColor = true;
			// 
			// tabPageZuweisung
			// 
			tabPageZuweisung.Location = new Point(4, 24);
			tabPageZuweisung.Name = "tabPageZuweisung";
			tabPageZuweisung.Size = new Size(994, 544);
			tabPageZuweisung.TabIndex = 2;
			tabPageZuweisung.Text = "Zuweisung";
			tabPageZuweisung.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 3;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel2.Controls.Add(buttonCancel, 2, 1);
			tableLayoutPanel2.Controls.Add(tabControl, 0, 0);
			tableLayoutPanel2.Controls.Add(buttonOkay, 1, 1);
			tableLayoutPanel2.Controls.Add(statusStrip1, 0, 1);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(0, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 2;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanel2.Size = new Size(1008, 608);
			tableLayoutPanel2.TabIndex = 67;
			// 
			// statusStrip1
			// 
			statusStrip1.ImageScalingSize = new Size(24, 24);
			statusStrip1.Items.AddRange(new ToolStripItem[] { progressBar, statusLabel });
			statusStrip1.Location = new Point(0, 584);
			statusStrip1.Name = "statusStrip1";
			statusStrip1.Padding = new Padding(1, 0, 16, 0);
			statusStrip1.Size = new Size(796, 24);
			statusStrip1.TabIndex = 67;
			statusStrip1.Text = "statusStrip1";
			// 
			// progressBar
			// 
			progressBar.MarqueeAnimationSpeed = 40;
			progressBar.Name = "progressBar";
			progressBar.Size = new Size(117, 18);
			progressBar.Style = ProgressBarStyle.Marquee;
			progressBar.Visible = false;
			// 
			// statusLabel
			// 
			statusLabel.ClearTimeMs = 3500;
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(0, 19);
			// 
			// avaErrorProvider1
			// 
			avaErrorProvider1.ContainerControl = this;
			// 
			// FormBkIndexManager
			// 
			AcceptButton = buttonOkay;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(1008, 608);
			Controls.Add(tableLayoutPanel2);
			Margin = new Padding(4, 3, 4, 3);
			MinimizeBox = false;
			MinimumSize = new Size(815, 647);
			Name = "FormBkIndexManager";
			Text = "Baukostenindex";
			FormClosing += FormBkIndexManager_FormClosing;
			((System.ComponentModel.ISupportInitialize)dataGridViewData).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dataGridViewBki).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			tabControl.ResumeLayout(false);
			tabPageBkIndex.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)avaErrorProvider1).EndInit();
			ResumeLayout(false);
		}

		private AvaDataGridView dataGridViewData;
		private TableLayoutPanel tableLayoutPanel1;
		private AvaButton buttonOkay;
		private AvaButton buttonCancel;
		private GroupBox groupBox1;
		private AvaDataGridView dataGridViewBki;
		private Label label4;
		private AbisYearMonthPicker dateTimePickerFrom;
		private Label label5;
		private AbisYearMonthPicker dateTimePickerTo;
		private AvaButton buttonApplyTimespan;
		private AbisPercentTextBox textBoxTestResult;
		private AbisYearMonthPicker abisYearMonthPickerTestTime;
		private AvaButton buttonTesst;
		private AbisYearMonthPicker abisYearMonthPickerTestPreisbasis;
		private Label label7;
		private Label label6;
		private TabControl tabControl;
		private TabPage tabPageBkIndex;
		private TabPage tabPageImportExcel;
		private TabPage tabPageZuweisung;
		private BkIndexAssignControl bkIndexAssignControl;
		private BkIndexExcelImportControl bkIndexExcelImportControl;
		private AvaButton buttonRemoveBki;
		private AvaButton buttonAddBki;
		private AbisTextBox textBoxSelectedBki;
		private Label label1;
		private AvaButton buttonEditBki;
		private TableLayoutPanel tableLayoutPanel2;
		private AvaErrorProvider avaErrorProvider1;
		private AbisMengenTextBox textBoxAbminderung;
		private Label label2;
		private StatusStrip statusStrip1;
		private ToolStripProgressBar progressBar;
		private AvaStatusLabel statusLabel;
		private AvaButton buttonVerkettung;
	}
}
