namespace AVAKalkulation.K7
{
    partial class CalcImportControl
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

        private void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            dataGridViewMain = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            dataGridViewDetail = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDetail).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(dataGridViewMain);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(dataGridViewDetail);
            splitContainer1.Size = new System.Drawing.Size(852, 469);
            splitContainer1.SplitterDistance = 437;
            splitContainer1.TabIndex = 0;
            // 
            // dataGridViewMain
            // 
            dataGridViewMain.AllowUserToAddRows = false;
            dataGridViewMain.AllowUserToDeleteRows = false;
            dataGridViewMain.AllowUserToResizeColumns = false;
            dataGridViewMain.AllowUserToResizeRows = false;
            dataGridViewMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewMain.Location = new System.Drawing.Point(0, 0);
            dataGridViewMain.MultiSelect = false;
            dataGridViewMain.Name = "dataGridViewMain";
            dataGridViewMain.RowHeadersVisible = false;
            dataGridViewMain.RowHeadersWidth = 62;
            dataGridViewMain.SelectedIndex = "";
            dataGridViewMain.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            dataGridViewMain.ShowCellToolTips = false;
            dataGridViewMain.Size = new System.Drawing.Size(437, 469);
            dataGridViewMain.TabIndex = 4;
            dataGridViewMain.VirtualMode = true;
            dataGridViewMain.CellCheckBoxCheckChanged += dataGridViewMain_CellContentClick;
            dataGridViewMain.RowEnter += dataGridViewMain_RowEnter;
            // 
            // dataGridViewDetail
            // 
            dataGridViewDetail.AllowUserToAddRows = false;
            dataGridViewDetail.AllowUserToDeleteRows = false;
            dataGridViewDetail.AllowUserToResizeColumns = false;
            dataGridViewDetail.AllowUserToResizeRows = false;
            dataGridViewDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewDetail.Location = new System.Drawing.Point(0, 0);
            dataGridViewDetail.Margin = new System.Windows.Forms.Padding(2);
            dataGridViewDetail.MultiSelect = false;
            dataGridViewDetail.Name = "dataGridViewDetail";
            dataGridViewDetail.RowHeadersVisible = false;
            dataGridViewDetail.RowHeadersWidth = 62;
            dataGridViewDetail.RowTemplate.Height = 28;
            dataGridViewDetail.SelectedIndex = "";
            dataGridViewDetail.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            dataGridViewDetail.ShowCellToolTips = false;
            dataGridViewDetail.Size = new System.Drawing.Size(411, 469);
            dataGridViewDetail.TabIndex = 5;
            dataGridViewDetail.VirtualMode = true;
            dataGridViewDetail.CellCheckBoxCheckChanged += dataGridViewDetails_CellContentClick;
            // 
            // CalcImportControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Name = "CalcImportControl";
            Size = new System.Drawing.Size(852, 469);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDetail).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewMain;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewDetail;
    }
}
