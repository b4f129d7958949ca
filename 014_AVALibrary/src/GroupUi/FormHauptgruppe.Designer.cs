namespace AVALibrary.GroupUi
{
	partial class FormHauptgruppe
	{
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			buttonKopieren = new LanbeVio.UiControls.AvaButton();
			buttonEdit = new LanbeVio.UiControls.AvaButton();
			buttonDelete = new LanbeVio.UiControls.AvaButton();
			buttonNeueHG = new LanbeVio.UiControls.AvaButton();
			buttonOk = new LanbeVio.UiControls.AvaButton();
			dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
			tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			checkBoxUniteOg = new System.Windows.Forms.CheckBox();
			buttonRemoveStructureLevel = new LanbeVio.UiControls.AvaButton();
			((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// buttonKopieren
			// 
			buttonKopieren.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonKopieren.Location = new System.Drawing.Point(578, 63);
			buttonKopieren.Name = "buttonKopieren";
			buttonKopieren.TabIndex = 11;
			buttonKopieren.Text = "Kopieren ...";
			buttonKopieren.UseVisualStyleBackColor = true;
			buttonKopieren.Click += buttonKopieren_Click;
			// 
			// buttonEdit
			// 
			buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonEdit.Location = new System.Drawing.Point(578, 33);
			buttonEdit.Name = "buttonEdit";
			buttonEdit.TabIndex = 10;
			buttonEdit.Text = "Korrektur ...";
			buttonEdit.UseVisualStyleBackColor = true;
			buttonEdit.Click += buttonEdit_Click;
			// 
			// buttonDelete
			// 
			buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonDelete.Location = new System.Drawing.Point(578, 93);
			buttonDelete.Name = "buttonDelete";
			buttonDelete.TabIndex = 12;
			buttonDelete.Text = "Löschen";
			buttonDelete.UseVisualStyleBackColor = true;
			buttonDelete.Click += buttonDelete_Click;
			// 
			// buttonNeueHG
			// 
			buttonNeueHG.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonNeueHG.Location = new System.Drawing.Point(578, 3);
			buttonNeueHG.Name = "buttonNeueHG";
			buttonNeueHG.TabIndex = 9;
			buttonNeueHG.UseVisualStyleBackColor = true;
			buttonNeueHG.Click += buttonNeueHG_Click;
			// 
			// buttonOk
			// 
			buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			buttonOk.Location = new System.Drawing.Point(578, 333);
			buttonOk.Name = "buttonOk";
			buttonOk.TabIndex = 7;
			buttonOk.Text = "Okay";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += buttonOk_Click;
			// 
			// dataGridView
			// 
			dataGridView.AllowUserToAddRows = false;
			dataGridView.AllowUserToDeleteRows = false;
			dataGridView.AllowUserToResizeRows = false;
			dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			tableLayoutPanel.SetColumnSpan(dataGridView, 2);
			dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			dataGridView.EnableCompactMode = false;
			dataGridView.Location = new System.Drawing.Point(3, 3);
			dataGridView.MultiSelect = false;
			dataGridView.Name = "dataGridView";
			dataGridView.ReadOnly = true;
			dataGridView.RowHeadersVisible = false;
			tableLayoutPanel.SetRowSpan(dataGridView, 5);
			dataGridView.SelectedIndex = "";
			dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
			dataGridView.ShowCellToolTips = false;
			dataGridView.Size = new System.Drawing.Size(569, 324);
			dataGridView.TabIndex = 6;
			dataGridView.VirtualMode = true;
			dataGridView.DeleteKeyPressed += dataGridView_DeleteKeyPressed;
			dataGridView.CellMouseDoubleClick += dataGridView_CellDoubleClick;
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.ColumnCount = 3;
			tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
			tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel.Controls.Add(buttonKopieren, 2, 2);
			tableLayoutPanel.Controls.Add(buttonOk, 2, 5);
			tableLayoutPanel.Controls.Add(buttonEdit, 2, 1);
			tableLayoutPanel.Controls.Add(buttonDelete, 2, 3);
			tableLayoutPanel.Controls.Add(dataGridView, 0, 0);
			tableLayoutPanel.Controls.Add(checkBoxUniteOg, 1, 5);
			tableLayoutPanel.Controls.Add(buttonNeueHG, 2, 0);
			tableLayoutPanel.Controls.Add(buttonRemoveStructureLevel, 0, 5);
			tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 6;
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			tableLayoutPanel.Size = new System.Drawing.Size(681, 360);
			tableLayoutPanel.TabIndex = 14;
			// 
			// checkBoxUniteOg
			// 
			checkBoxUniteOg.Anchor = System.Windows.Forms.AnchorStyles.Right;
			checkBoxUniteOg.AutoSize = true;
			checkBoxUniteOg.Location = new System.Drawing.Point(407, 335);
			checkBoxUniteOg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			checkBoxUniteOg.Name = "checkBoxUniteOg";
			checkBoxUniteOg.Size = new System.Drawing.Size(165, 19);
			checkBoxUniteOg.TabIndex = 8;
			checkBoxUniteOg.UseVisualStyleBackColor = true;
			checkBoxUniteOg.Click += checkBoxUniteOg_Click;
			// 
			// buttonRemoveStructureLevel
			// 
			buttonRemoveStructureLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			buttonRemoveStructureLevel.Location = new System.Drawing.Point(3, 333);
			buttonRemoveStructureLevel.Name = "buttonRemoveStructureLevel";
			buttonRemoveStructureLevel.Role = LanbeVio.UiControls.ButtonRole.Danger;
			buttonRemoveStructureLevel.TabIndex = 13;
			buttonRemoveStructureLevel.UseVisualStyleBackColor = true;
			buttonRemoveStructureLevel.Visible = false;
			buttonRemoveStructureLevel.Click += buttonRemoveStructureLevel_Click;
			// 
			// FormHauptgruppe
			// 
			AcceptButton = buttonOk;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(681, 360);
			Controls.Add(tableLayoutPanel);
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(697, 397);
			Name = "FormHauptgruppe";
			FormClosing += FormHauptgruppe_FormClosing;
			Load += FormHauptgruppe_Load;
			((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
        private LanbeVio.UiControls.AvaButton buttonKopieren;
        private LanbeVio.UiControls.AvaButton buttonEdit;
        private LanbeVio.UiControls.AvaButton buttonDelete;
        private LanbeVio.UiControls.AvaButton buttonNeueHG;
        private LanbeVio.UiControls.AvaButton buttonOk;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox checkBoxUniteOg;
        private LanbeVio.UiControls.AvaButton buttonRemoveStructureLevel;
    }
}
