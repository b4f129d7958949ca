namespace AVAUI.Mb
{
    partial class FormMbEditHgOg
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

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.ogSelector1 = new AVALibrary.GroupUi.OgSelector();
            this.hgSelector1 = new AVALibrary.GroupUi.HgSelector();
            this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.buttonOkay, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.ogSelector1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.hgSelector1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dataGridView, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(609, 322);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Location = new System.Drawing.Point(400, 295);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 0;
            this.buttonOkay.Text = "Anwenden";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(506, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Schließen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ogSelector1
            // 
            this.ogSelector1.AllowCreateNew = false;
            this.tableLayoutPanel.SetColumnSpan(this.ogSelector1, 2);
            this.ogSelector1.IgnoreOgZusammengefasst = false;
            this.ogSelector1.Location = new System.Drawing.Point(4, 45);
            this.ogSelector1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.ogSelector1.Name = "ogSelector1";
            this.ogSelector1.Size = new System.Drawing.Size(478, 24);
            this.ogSelector1.TabIndex = 2;
            // 
            // hgSelector1
            // 
            this.hgSelector1.AllowCreateNew = false;
            this.tableLayoutPanel.SetColumnSpan(this.hgSelector1, 2);
            this.hgSelector1.Location = new System.Drawing.Point(4, 15);
            this.hgSelector1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.hgSelector1.Name = "hgSelector1";
            this.hgSelector1.Size = new System.Drawing.Size(478, 24);
            this.hgSelector1.TabIndex = 3;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel.SetColumnSpan(this.dataGridView, 3);
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableCompactMode = false;
            this.dataGridView.Location = new System.Drawing.Point(4, 75);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new System.Drawing.Size(601, 214);
            this.dataGridView.TabIndex = 4;
            this.dataGridView.VirtualMode = true;
            // 
            // FormMbEditHgOg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(609, 322);
            this.Controls.Add(this.tableLayoutPanel);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(625, 361);
            this.Name = "FormMbEditHgOg";
            this.Text = "Hg / Og tauschen";
            this.Load += new System.EventHandler(this.FormNewMbLine_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private AVALibrary.GroupUi.OgSelector ogSelector1;
        private AVALibrary.GroupUi.HgSelector hgSelector1;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    }
}
