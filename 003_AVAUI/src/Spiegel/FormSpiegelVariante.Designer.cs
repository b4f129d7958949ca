namespace AVAUI.Spiegel
{
	partial class FormSpiegelVariante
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

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.textBoxBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
			this.textBoxZeichen = new LanbeVio.UiControls.SydanixTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
			this.buttonOK = new LanbeVio.UiControls.AvaButton();
			this.buttonCancel = new LanbeVio.UiControls.AvaButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupSelector = new AVALibrary.Selectors.GroupSelector();
			this.filterControl = new LanbeVio.UiControls.FilterControl();
			this.label3 = new System.Windows.Forms.Label();
			this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
			this.buttonNotiz = new LanbeVio.UiControls.AvaButton();
			this.menuStrip = new LanbeVio.UiControls.AvaMenuStrip();
			this.menuVarianteUebernehmen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAuswahl = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAuswahlAlles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAuswahlUmkehren = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMengenBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanelActionBar.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxBezeichnung
			// 
			this.textBoxBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBezeichnung.Location = new System.Drawing.Point(211, 3);
			this.textBoxBezeichnung.Name = "textBoxBezeichnung";
			this.textBoxBezeichnung.TabIndex = 14;
			// 
			// textBoxZeichen
			// 
			this.textBoxZeichen.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBoxZeichen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxZeichen.Location = new System.Drawing.Point(63, 3);
			this.textBoxZeichen.MaxLength = 2;
			this.textBoxZeichen.Name = "textBoxZeichen";
			this.textBoxZeichen.ReadOnly = true;
			this.textBoxZeichen.TabIndex = 13;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(123, 3);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 24);
			this.label2.TabIndex = 16;
			this.label2.Text = "Bezeichnung";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 24);
			this.label1.TabIndex = 15;
			this.label1.Text = "Nr.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedVertical;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeight = 34;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.tableLayoutPanel1.SetColumnSpan(this.dataGridView, 5);
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridView.EnableCompactMode = false;
			this.dataGridView.Location = new System.Drawing.Point(3, 84);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.RowHeadersWidth = 62;
			this.dataGridView.RowTemplate.Height = 18;
			this.dataGridView.SelectedIndex = "";
			this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
			this.dataGridView.ShowCellToolTips = false;
			this.dataGridView.Size = new System.Drawing.Size(746, 218);
			this.dataGridView.TabIndex = 51;
			this.dataGridView.VirtualMode = true;
			this.dataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
			this.dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
			this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(543, 3);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonOK.TabIndex = 52;
			this.buttonOK.Text = "Okay";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(649, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonCancel.TabIndex = 53;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanel1.Controls.Add(this.textBoxZeichen, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.textBoxBezeichnung, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupSelector, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.dataGridView, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.filterControl, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelActionBar, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonNotiz, 4, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 0, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(752, 335);
			this.tableLayoutPanel1.TabIndex = 58;
			// 
			// groupSelector
			// 
			this.groupSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.SetColumnSpan(this.groupSelector, 2);
			this.groupSelector.EnableUlg = false;
			this.groupSelector.HideStichwort = false;
			this.groupSelector.Location = new System.Drawing.Point(209, 31);
			this.groupSelector.Margin = new System.Windows.Forms.Padding(1);
			this.groupSelector.Name = "groupSelector";
			this.tableLayoutPanel1.SetRowSpan(this.groupSelector, 2);
			this.groupSelector.Size = new System.Drawing.Size(542, 48);
			this.groupSelector.TabIndex = 54;
			this.groupSelector.SelectedPosChanged += new System.EventHandler(this.groupSelector_SelectedLpChanged);
			// 
			// filterControl
			// 
			this.filterControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.filterControl.ButtonNextEnabled = false;
			this.tableLayoutPanel1.SetColumnSpan(this.filterControl, 3);
			this.filterControl.Delay = 3000;
			this.filterControl.Location = new System.Drawing.Point(5, 57);
			this.filterControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.filterControl.Name = "filterControl";
			this.filterControl.Size = new System.Drawing.Size(198, 18);
			this.filterControl.TabIndex = 60;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
			this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3.Location = new System.Drawing.Point(3, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 21);
			this.label3.TabIndex = 61;
			this.label3.Text = "Filter";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tableLayoutPanelActionBar
			// 
			this.tableLayoutPanelActionBar.ColumnCount = 3;
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelActionBar, 5);
			this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonOK, 1, 0);
			this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 305);
			this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
			this.tableLayoutPanelActionBar.RowCount = 1;
			this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(752, 30);
			this.tableLayoutPanelActionBar.TabIndex = 59;
			// 
			// buttonNotiz
			// 
			this.buttonNotiz.Location = new System.Drawing.Point(655, 3);
			this.buttonNotiz.Name = "buttonNotiz";
			this.buttonNotiz.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonNotiz.TabIndex = 62;
			this.buttonNotiz.Text = "Beschreibung";
			this.buttonNotiz.UseVisualStyleBackColor = true;
			this.buttonNotiz.Click += new System.EventHandler(this.buttonNotiz_Click);
			// 
			// menuStrip
			// 
			this.menuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuVarianteUebernehmen,
			this.menuAuswahl,
			this.menuMengenBearbeiten});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Padding = new System.Windows.Forms.Padding(5, 1, 0, 1);
			this.menuStrip.Size = new System.Drawing.Size(752, 24);
			this.menuStrip.TabIndex = 59;
			this.menuStrip.Text = "menuStrip1";
			// 
			// menuVarianteUebernehmen
			// 
			this.menuVarianteUebernehmen.Name = "menuVarianteUebernehmen";
			this.menuVarianteUebernehmen.Size = new System.Drawing.Size(132, 22);
			this.menuVarianteUebernehmen.Text = "Variante übernehmen";
			// 
			// menuAuswahl
			// 
			this.menuAuswahl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAuswahlAlles,
			this.menuAuswahlUmkehren});
			this.menuAuswahl.Name = "menuAuswahl";
			this.menuAuswahl.Size = new System.Drawing.Size(64, 22);
			this.menuAuswahl.Text = "Auswahl";
			// 
			// menuAuswahlAlles
			// 
			this.menuAuswahlAlles.Name = "menuAuswahlAlles";
			this.menuAuswahlAlles.Size = new System.Drawing.Size(176, 22);
			this.menuAuswahlAlles.Text = "Alles auswählen";
			this.menuAuswahlAlles.Click += new System.EventHandler(this.menuAuswahlAlles_Click);
			// 
			// menuAuswahlUmkehren
			// 
			this.menuAuswahlUmkehren.Name = "menuAuswahlUmkehren";
			this.menuAuswahlUmkehren.Size = new System.Drawing.Size(176, 22);
			this.menuAuswahlUmkehren.Text = "Auswahl umkehren";
			this.menuAuswahlUmkehren.Click += new System.EventHandler(this.menuAuswahlUmkehren_Click);
			// 
			// menuMengenBearbeiten
			// 
			this.menuMengenBearbeiten.Name = "menuMengenBearbeiten";
			this.menuMengenBearbeiten.Size = new System.Drawing.Size(122, 22);
			this.menuMengenBearbeiten.Text = "Mengen bearbeiten";
			this.menuMengenBearbeiten.Click += new System.EventHandler(this.menuMengenBearbeiten_Click);
			// 
			// FormSpiegelVariante
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(752, 359);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.menuStrip);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(753, 391);
			this.Name = "FormSpiegelVariante";
			this.Text = "Variante Bearbeiten";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpiegelVariante_FormClosing);
			this.Load += new System.EventHandler(this.FormSpiegelVariante_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanelActionBar.ResumeLayout(false);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private LanbeVio.UiControls.SydanixTextBox textBoxBezeichnung;
		private LanbeVio.UiControls.SydanixTextBox textBoxZeichen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
		private LanbeVio.UiControls.AvaButton buttonOK;
		private LanbeVio.UiControls.AvaButton buttonCancel;
		private AVALibrary.Selectors.GroupSelector groupSelector;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
		private LanbeVio.UiControls.AvaMenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuAuswahl;
		private System.Windows.Forms.ToolStripMenuItem menuAuswahlAlles;
		private System.Windows.Forms.ToolStripMenuItem menuAuswahlUmkehren;
		private System.Windows.Forms.ToolStripMenuItem menuMengenBearbeiten;
		private LanbeVio.UiControls.FilterControl filterControl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripMenuItem menuVarianteUebernehmen;
		private LanbeVio.UiControls.AvaButton buttonNotiz;
	}
}
