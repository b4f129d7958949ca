using System.Windows.Forms;

namespace AVALibrary.PrintUi {
	partial class HeaderTextblockControl {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxTextblockAdressRechnung = new System.Windows.Forms.CheckBox();
			this.checkBoxTextblockAdressSummenblatt = new System.Windows.Forms.CheckBox();
			this.groupBoxTextblockAdresse = new System.Windows.Forms.GroupBox();
			this.buttonImportRight = new LanbeVio.UiControls.AvaButton();
			this.buttonImportLeft = new LanbeVio.UiControls.AvaButton();
			this.textBoxTextblockLeft = new LanbeVio.UiControls.SydanixTextBox();
			this.checkBoxAdressLeft = new System.Windows.Forms.CheckBox();
			this.textBoxTextblockRight = new LanbeVio.UiControls.SydanixTextBox();
			this.checkBoxAdressRight = new System.Windows.Forms.CheckBox();
			this.buttonLoadStandard = new LanbeVio.UiControls.AvaButton();
			this.buttonSetStandard = new LanbeVio.UiControls.AvaButton();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelTextblocks = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelMain.SuspendLayout();
			this.tableLayoutPanelTextblocks.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.groupBoxTextblockAdresse.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxTextblockAdressRechnung
			// 
			this.checkBoxTextblockAdressRechnung.AutoSize = true;
			this.checkBoxTextblockAdressRechnung.Location = new System.Drawing.Point(187, 12);
			this.checkBoxTextblockAdressRechnung.Name = "checkBoxTextblockAdressRechnung";
			this.checkBoxTextblockAdressRechnung.Size = new System.Drawing.Size(144, 17);
			this.checkBoxTextblockAdressRechnung.TabIndex = 109;
			this.checkBoxTextblockAdressRechnung.Text = "Textblock auf Rechnung";
			this.checkBoxTextblockAdressRechnung.UseVisualStyleBackColor = true;
			this.checkBoxTextblockAdressRechnung.CheckedChanged += new System.EventHandler(this.checkBoxTextblockAdressSummenblatt_CheckedChanged);
			// 
			// checkBoxTextblockAdressSummenblatt
			// 
			this.checkBoxTextblockAdressSummenblatt.AutoSize = true;
			this.checkBoxTextblockAdressSummenblatt.Location = new System.Drawing.Point(14, 12);
			this.checkBoxTextblockAdressSummenblatt.Name = "checkBoxTextblockAdressSummenblatt";
			this.checkBoxTextblockAdressSummenblatt.Size = new System.Drawing.Size(155, 17);
			this.checkBoxTextblockAdressSummenblatt.TabIndex = 108;
			this.checkBoxTextblockAdressSummenblatt.Text = "Textblock auf Summenblatt";
			this.checkBoxTextblockAdressSummenblatt.UseVisualStyleBackColor = true;
			this.checkBoxTextblockAdressSummenblatt.CheckedChanged += new System.EventHandler(this.checkBoxTextblockAdressSummenblatt_CheckedChanged);
			// 
			// groupBoxTextblockAdresse
			// 
			this.groupBoxTextblockAdresse.Enabled = false;
			this.groupBoxTextblockAdresse.Location = new System.Drawing.Point(8, 34);
			this.groupBoxTextblockAdresse.Name = "groupBoxTextblockAdresse";
			this.groupBoxTextblockAdresse.Size = new System.Drawing.Size(603, 157);
			this.groupBoxTextblockAdresse.TabIndex = 107;
			this.groupBoxTextblockAdresse.TabStop = false;
			// 
			// buttonImportRight
			// 
			this.buttonImportRight.Image = LanbeVio.Logics.ConvertUtils.ByteArrayToImage(global::AVALibrary.Properties.Resources.kdb_kontakt_import);
			this.buttonImportRight.Location = new System.Drawing.Point(563, 11);
			this.buttonImportRight.Margin = new System.Windows.Forms.Padding(0);
			this.buttonImportRight.Name = "buttonImportRight";
			this.buttonImportRight.Role = LanbeVio.UiControls.ButtonRole.Select;
			this.buttonImportRight.TabIndex = 7;
			this.buttonImportRight.UseVisualStyleBackColor = true;
			this.buttonImportRight.Visible = false;
			this.buttonImportRight.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// buttonImportLeft
			// 
			this.buttonImportLeft.Image = LanbeVio.Logics.ConvertUtils.ByteArrayToImage(global::AVALibrary.Properties.Resources.kdb_kontakt_import);
			this.buttonImportLeft.Location = new System.Drawing.Point(256, 10);
			this.buttonImportLeft.Margin = new System.Windows.Forms.Padding(0);
			this.buttonImportLeft.Name = "buttonImportLeft";
			this.buttonImportLeft.Role = LanbeVio.UiControls.ButtonRole.Select;
			this.buttonImportLeft.TabIndex = 6;
			this.buttonImportLeft.UseVisualStyleBackColor = true;
			this.buttonImportLeft.Visible = false;
			this.buttonImportLeft.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// textBoxTextblockLeft
			// 
			this.textBoxTextblockLeft.Enabled = false;
			this.textBoxTextblockLeft.Location = new System.Drawing.Point(6, 40);
			this.textBoxTextblockLeft.Multiline = true;
			this.textBoxTextblockLeft.Name = "textBoxTextblockLeft";
			this.textBoxTextblockLeft.Size = new System.Drawing.Size(281, 102);
			this.textBoxTextblockLeft.TabIndex = 1;
			// 
			// checkBoxAdressLeft
			// 
			this.checkBoxAdressLeft.AutoSize = true;
			this.checkBoxAdressLeft.Location = new System.Drawing.Point(6, 17);
			this.checkBoxAdressLeft.Name = "checkBoxAdressLeft";
			this.checkBoxAdressLeft.Size = new System.Drawing.Size(101, 17);
			this.checkBoxAdressLeft.TabIndex = 3;
			this.checkBoxAdressLeft.Text = "Textblock Links";
			this.checkBoxAdressLeft.UseVisualStyleBackColor = true;
			this.checkBoxAdressLeft.CheckedChanged += new System.EventHandler(this.checkBoxAdressLeft_CheckedChanged);
			// 
			// textBoxTextblockRight
			// 
			this.textBoxTextblockRight.Enabled = false;
			this.textBoxTextblockRight.Location = new System.Drawing.Point(316, 40);
			this.textBoxTextblockRight.Multiline = true;
			this.textBoxTextblockRight.Name = "textBoxTextblockRight";
			this.textBoxTextblockRight.Size = new System.Drawing.Size(281, 102);
			this.textBoxTextblockRight.TabIndex = 4;
			// 
			// checkBoxAdressRight
			// 
			this.checkBoxAdressRight.AutoSize = true;
			this.checkBoxAdressRight.Location = new System.Drawing.Point(316, 17);
			this.checkBoxAdressRight.Name = "checkBoxAdressRight";
			this.checkBoxAdressRight.Size = new System.Drawing.Size(110, 17);
			this.checkBoxAdressRight.TabIndex = 5;
			this.checkBoxAdressRight.Text = "Textblock Rechts";
			this.checkBoxAdressRight.UseVisualStyleBackColor = true;
			this.checkBoxAdressRight.CheckedChanged += new System.EventHandler(this.checkBoxAdressRight_CheckedChanged);
			// 
			// buttonLoadStandard
			// 
			this.buttonLoadStandard.Location = new System.Drawing.Point(482, 8);
			this.buttonLoadStandard.Name = "buttonLoadStandard";
			this.buttonLoadStandard.TabIndex = 110;
			this.buttonLoadStandard.Text = "Standard laden";
			this.buttonLoadStandard.UseVisualStyleBackColor = true;
			this.buttonLoadStandard.Click += new System.EventHandler(this.buttonLoadStandard_Click);
			// 
			// buttonSetStandard
			// 
			this.buttonSetStandard.Location = new System.Drawing.Point(357, 8);
			this.buttonSetStandard.Name = "buttonSetStandard";
			this.buttonSetStandard.Role = LanbeVio.UiControls.ButtonRole.Save;
			this.buttonSetStandard.TabIndex = 111;
			this.buttonSetStandard.Text = "Standard setzen";
			this.buttonSetStandard.UseVisualStyleBackColor = true;
			this.buttonSetStandard.Click += new System.EventHandler(this.buttonSetStandard_Click);
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Margin = new Padding(0);
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.Dock = DockStyle.Fill;
			this.tableLayoutPanelOptions.Margin = new Padding(0);
			this.tableLayoutPanelOptions.ColumnCount = 5;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 0f));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 0f));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146f));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
			this.tableLayoutPanelOptions.RowCount = 1;
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			// 
			// tableLayoutPanelTextblocks
			// 
			this.tableLayoutPanelTextblocks.Name = "tableLayoutPanelTextblocks";
			this.tableLayoutPanelTextblocks.Dock = DockStyle.Fill;
			this.tableLayoutPanelTextblocks.Margin = new Padding(0);
			this.tableLayoutPanelTextblocks.ColumnCount = 4;
			this.tableLayoutPanelTextblocks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelTextblocks.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
			this.tableLayoutPanelTextblocks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelTextblocks.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
			this.tableLayoutPanelTextblocks.RowCount = 2;
			this.tableLayoutPanelTextblocks.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanelTextblocks.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			// === Options-Zeile ===
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxTextblockAdressSummenblatt, 0, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxTextblockAdressRechnung, 1, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.buttonSetStandard, 3, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.buttonLoadStandard, 4, 0);
			// === Textblocks-Zeile ===
			this.tableLayoutPanelTextblocks.Controls.Add(this.checkBoxAdressLeft, 0, 0);
			this.tableLayoutPanelTextblocks.Controls.Add(this.buttonImportLeft, 1, 0);
			this.tableLayoutPanelTextblocks.Controls.Add(this.checkBoxAdressRight, 2, 0);
			this.tableLayoutPanelTextblocks.Controls.Add(this.buttonImportRight, 3, 0);
			this.tableLayoutPanelTextblocks.Controls.Add(this.textBoxTextblockLeft, 0, 1);
			this.tableLayoutPanelTextblocks.Controls.Add(this.textBoxTextblockRight, 2, 1);
			this.tableLayoutPanelTextblocks.SetColumnSpan(this.textBoxTextblockLeft, 2);
			this.textBoxTextblockLeft.Dock = DockStyle.Fill;
			this.tableLayoutPanelTextblocks.SetColumnSpan(this.textBoxTextblockRight, 2);
			this.textBoxTextblockRight.Dock = DockStyle.Fill;
			this.checkBoxAdressLeft.Anchor = AnchorStyles.Left;
			this.checkBoxAdressLeft.Margin = new Padding(3, 2, 3, 2);
			this.checkBoxAdressRight.Anchor = AnchorStyles.Left;
			this.checkBoxAdressRight.Margin = new Padding(3, 2, 3, 2);
			this.checkBoxTextblockAdressSummenblatt.Anchor = AnchorStyles.Left;
			this.checkBoxTextblockAdressSummenblatt.Margin = new Padding(3, 2, 3, 2);
			this.checkBoxTextblockAdressRechnung.Anchor = AnchorStyles.Left;
			this.checkBoxTextblockAdressRechnung.Margin = new Padding(3, 2, 3, 2);
			// === Rahmen ===
			this.groupBoxTextblockAdresse.Dock = DockStyle.Fill;
			this.groupBoxTextblockAdresse.Padding = new Padding(3);
			this.groupBoxTextblockAdresse.Controls.Add(this.tableLayoutPanelTextblocks);
			// === Haupt-Zeilen ===
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOptions, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxTextblockAdresse, 0, 1);
			// === UserControl ===
			this.Controls.Add(this.tableLayoutPanelMain);
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "HeaderTextblockControl";
			this.Size = new System.Drawing.Size(711, 204);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.tableLayoutPanelTextblocks.ResumeLayout(false);
			this.tableLayoutPanelTextblocks.PerformLayout();
			this.tableLayoutPanelOptions.ResumeLayout(false);
			this.tableLayoutPanelOptions.PerformLayout();
			this.groupBoxTextblockAdresse.ResumeLayout(false);
			this.groupBoxTextblockAdresse.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.CheckBox checkBoxTextblockAdressRechnung;
		private System.Windows.Forms.CheckBox checkBoxTextblockAdressSummenblatt;
		private System.Windows.Forms.GroupBox groupBoxTextblockAdresse;
		private LanbeVio.UiControls.SydanixTextBox textBoxTextblockLeft;
		private System.Windows.Forms.CheckBox checkBoxAdressLeft;
		private LanbeVio.UiControls.SydanixTextBox textBoxTextblockRight;
		private System.Windows.Forms.CheckBox checkBoxAdressRight;
		private LanbeVio.UiControls.AvaButton buttonLoadStandard;
		private LanbeVio.UiControls.AvaButton buttonSetStandard;
		private LanbeVio.UiControls.AvaButton buttonImportRight;
		private LanbeVio.UiControls.AvaButton buttonImportLeft;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextblocks;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
	}
}
