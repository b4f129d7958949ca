namespace AVALibrary.Ifc
{
    partial class ElementCategoryMultiSelectControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            radioButtonAllElementCategories = new System.Windows.Forms.RadioButton();
            radioButtonSpecificElementCategories = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeight = 4;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersVisible = false;
            tableLayoutPanel.SetColumnSpan(dataGridView, 2);
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Enabled = false;
            dataGridView.Location = new System.Drawing.Point(3, 27);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(303, 83);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += dataGridView_MultiSelectActiveRowChanged;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel.Controls.Add(radioButtonAllElementCategories, 0, 0);
            tableLayoutPanel.Controls.Add(radioButtonSpecificElementCategories, 1, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(309, 113);
            tableLayoutPanel.TabIndex = 1;
            // 
            // radioButtonAllElementCategories
            // 
            radioButtonAllElementCategories.AutoSize = true;
            radioButtonAllElementCategories.Checked = true;
            radioButtonAllElementCategories.Location = new System.Drawing.Point(4, 2);
            radioButtonAllElementCategories.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            radioButtonAllElementCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonAllElementCategories.Name = "radioButtonAllElementCategories";
            radioButtonAllElementCategories.Size = new System.Drawing.Size(105, 19);
            radioButtonAllElementCategories.TabIndex = 1;
            radioButtonAllElementCategories.TabStop = true;
            radioButtonAllElementCategories.Text = "Alle Kategorien";
            radioButtonAllElementCategories.UseVisualStyleBackColor = true;
            radioButtonAllElementCategories.CheckedChanged += radioButtonAllElementCategories_CheckedChanged;
            // 
            // radioButtonSpecificElementCategories
            // 
            radioButtonSpecificElementCategories.AutoSize = true;
            radioButtonSpecificElementCategories.Location = new System.Drawing.Point(144, 2);
            radioButtonSpecificElementCategories.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            radioButtonSpecificElementCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            radioButtonSpecificElementCategories.Name = "radioButtonSpecificElementCategories";
            radioButtonSpecificElementCategories.Size = new System.Drawing.Size(143, 19);
            radioButtonSpecificElementCategories.TabIndex = 2;
            radioButtonSpecificElementCategories.Text = "Spezifische Kategorien";
            radioButtonSpecificElementCategories.UseVisualStyleBackColor = true;
            // 
            // ElementCategoryMultiSelectControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Name = "ElementCategoryMultiSelectControl";
            Size = new System.Drawing.Size(309, 113);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.RadioButton radioButtonAllElementCategories;
        private System.Windows.Forms.RadioButton radioButtonSpecificElementCategories;
    }
}
