using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.UiControls {
    partial class ZusatzauftragSelector {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            dataGridViewAuftrag = new AvaDataGridView();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            buttonZaNew = new System.Windows.Forms.Button();
            buttonZaDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dataGridViewAuftrag).BeginInit();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridViewAuftrag
            // 
            dataGridViewAuftrag.AllowUserToAddRows = false;
            dataGridViewAuftrag.AllowUserToDeleteRows = false;
            dataGridViewAuftrag.AllowUserToResizeColumns = false;
            dataGridViewAuftrag.AllowUserToResizeRows = false;
            dataGridViewAuftrag.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewAuftrag.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewAuftrag.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewAuftrag.EnableCompactMode = false;
            dataGridViewAuftrag.Location = new System.Drawing.Point(0, 0);
            dataGridViewAuftrag.Margin = new System.Windows.Forms.Padding(0);
            dataGridViewAuftrag.MultiSelect = false;
            dataGridViewAuftrag.Name = "dataGridViewAuftrag";
            dataGridViewAuftrag.RowHeadersVisible = false;
            tableLayoutPanel.SetRowSpan(dataGridViewAuftrag, 2);
            dataGridViewAuftrag.SelectedIndex = "";
            dataGridViewAuftrag.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridViewAuftrag.ShowCellToolTips = false;
            dataGridViewAuftrag.Size = new System.Drawing.Size(357, 254);
            dataGridViewAuftrag.TabIndex = 38;
            dataGridViewAuftrag.VerticalColHeaderText = false;
            dataGridViewAuftrag.VirtualMode = true;
            dataGridViewAuftrag.CellEndEdit += dataGridViewAuftrag_CellEndEdit;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            tableLayoutPanel.Controls.Add(dataGridViewAuftrag, 0, 0);
            tableLayoutPanel.Controls.Add(buttonZaNew, 1, 0);
            tableLayoutPanel.Controls.Add(buttonZaDelete, 1, 1);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(453, 254);
            tableLayoutPanel.TabIndex = 39;
            // 
            // buttonZaNew
            // 
            buttonZaNew.Location = new System.Drawing.Point(360, 0);
            buttonZaNew.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            buttonZaNew.Name = "buttonZaNew";
            buttonZaNew.Size = new System.Drawing.Size(90, 21);
            buttonZaNew.TabIndex = 39;
            buttonZaNew.Text = "ZA neu ..";
            buttonZaNew.UseVisualStyleBackColor = true;
            buttonZaNew.Click += buttonNewZa_Click;
            // 
            // buttonZaDelete
            // 
            buttonZaDelete.Location = new System.Drawing.Point(360, 27);
            buttonZaDelete.Name = "buttonZaDelete";
            buttonZaDelete.Size = new System.Drawing.Size(90, 21);
            buttonZaDelete.TabIndex = 40;
            buttonZaDelete.Text = "ZA löschen";
            buttonZaDelete.UseVisualStyleBackColor = true;
            buttonZaDelete.Click += buttonDelZa_Click;
            // 
            // ZusatzauftragSelector
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "ZusatzauftragSelector";
            Size = new System.Drawing.Size(453, 254);
            ((System.ComponentModel.ISupportInitialize)dataGridViewAuftrag).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private AvaDataGridView dataGridViewAuftrag;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button buttonZaNew;
        private System.Windows.Forms.Button buttonZaDelete;
    }
}
