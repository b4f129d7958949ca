namespace AVAAbrechnung
{
    partial class FormKostentraegerProzente
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.dataGridViewPercentage = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.dataGridViewAkzPercentage = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAkzPercentage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewPercentage
            // 
            this.dataGridViewPercentage.AllowUserToAddRows = false;
            this.dataGridViewPercentage.AllowUserToDeleteRows = false;
            this.dataGridViewPercentage.AllowUserToResizeColumns = false;
            this.dataGridViewPercentage.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPercentage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPercentage.EnableCompactMode = false;
            this.dataGridViewPercentage.Location = new System.Drawing.Point(3, 27);
            this.dataGridViewPercentage.MultiSelect = false;
            this.dataGridViewPercentage.Name = "dataGridViewPercentage";
            this.dataGridViewPercentage.RowHeadersVisible = false;
            this.dataGridViewPercentage.SelectedIndex = "";
            this.dataGridViewPercentage.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            this.dataGridViewPercentage.Size = new System.Drawing.Size(164, 335);
            this.dataGridViewPercentage.TabIndex = 2;
            this.dataGridViewPercentage.VirtualMode = true;
            // 
            // dataGridViewAkzPercentage
            // 
            this.dataGridViewAkzPercentage.AllowUserToAddRows = false;
            this.dataGridViewAkzPercentage.AllowUserToDeleteRows = false;
            this.dataGridViewAkzPercentage.AllowUserToResizeColumns = false;
            this.dataGridViewAkzPercentage.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAkzPercentage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel1.SetColumnSpan(this.dataGridViewAkzPercentage, 3);
            this.dataGridViewAkzPercentage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAkzPercentage.EnableCompactMode = false;
            this.dataGridViewAkzPercentage.Location = new System.Drawing.Point(173, 27);
            this.dataGridViewAkzPercentage.MultiSelect = false;
            this.dataGridViewAkzPercentage.Name = "dataGridViewAkzPercentage";
            this.dataGridViewAkzPercentage.RowHeadersVisible = false;
            this.dataGridViewAkzPercentage.SelectedIndex = "";
            this.dataGridViewAkzPercentage.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            this.dataGridViewAkzPercentage.Size = new System.Drawing.Size(483, 335);
            this.dataGridViewAkzPercentage.TabIndex = 3;
            this.dataGridViewAkzPercentage.VirtualMode = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(173, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 24);
            this.label1.TabIndex = 4;
            this.label1.Text = "AKZ-Aufteilung";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new System.Drawing.Point(450, 368);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOkay.TabIndex = 5;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(556, 368);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewPercentage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewAkzPercentage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonOkay, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(659, 395);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // FormKostentraegerProzente
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(659, 395);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormKostentraegerProzente";
            this.Text = "Kostenträger Prozentaufteilung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKostentraegerProzente_FormClosing);
            this.Load += new System.EventHandler(this.FormKostentraegerProzente_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAkzPercentage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewPercentage;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewAkzPercentage;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
