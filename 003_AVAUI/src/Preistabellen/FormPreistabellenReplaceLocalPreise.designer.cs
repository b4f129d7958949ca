namespace AVAUI.Preistabellen {
    partial class FormPreistabellenReplaceLocalPreise
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelInfo;
	    private LanbeVio.UiControls.AvaButton buttonOK;
        private LanbeVio.UiControls.AvaButton buttonCancel;
	    private AVALibrary.PreistabelleUi.PreistabelleSelector priceTableSelector;
	    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            labelInfo = new System.Windows.Forms.Label();
            buttonOK = new LanbeVio.UiControls.AvaButton();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.priceTableSelector = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.tableLayoutPanel1.SetColumnSpan(groupBox2, 2);
            groupBox2.Controls.Add(this.dataGridView);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(3, 30);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(578, 317);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode =
                System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableCompactMode = false;
            this.dataGridView.Location = new System.Drawing.Point(3, 16);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new System.Drawing.Size(572, 298);
            this.dataGridView.TabIndex = 24;
            this.dataGridView.VirtualMode = true;
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Location = new System.Drawing.Point(8, 89);
            labelInfo.MaximumSize = new System.Drawing.Size(165, 0);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new System.Drawing.Size(0, 13);
            labelInfo.TabIndex = 4;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(377, 353);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 5;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(481, 353);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // priceTableSelector
            // 

            this.priceTableSelector.AllowCreateNew = true;
            this.tableLayoutPanel1.SetColumnSpan(this.priceTableSelector, 2);
            this.priceTableSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceTableSelector.Location = new System.Drawing.Point(3, 3);
            this.priceTableSelector.Name = "priceTableSelector";
            this.priceTableSelector.Size = new System.Drawing.Size(578, 21);
            this.priceTableSelector.TabIndex = 16;
            this.priceTableSelector.Value = null;

            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(groupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(buttonCancel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.priceTableSelector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(buttonOK, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 380);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // FormPreistabellenReplaceLocalPreise
            // 
            this.AcceptButton = buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 380);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreistabellenReplaceLocalPreise";
            this.Text = "Lokale Schätzpreise durch Preistabelle ersetzen";
            this.Load += new System.EventHandler(this.FormPreistabellenExport_Load);
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
