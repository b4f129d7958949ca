using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.AmBl
{
    partial class AmBlSelectionGridControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            dataGridView = new AvaDataGridView();
            checkBoxShowClosedAz = new CheckBox();
            tableLayoutPanel = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Segoe UI", 9F);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Segoe UI", 9F);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = defaultCellStyle;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(0, 0);
            dataGridView.Margin = new Padding(0);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = default;
            dataGridView.ShowCellToolTips = false;
            dataGridView.ShowEditingIcon = false;
            dataGridView.Size = new Size(716, 238);
            dataGridView.TabIndex = 11;
            dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += dataGridView_RowEnter;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            dataGridView.CellValidated += dataGridView_CellValidated;
            // 
            // checkBoxShowClosedAz
            // 
            checkBoxShowClosedAz.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxShowClosedAz.AutoSize = true;
            checkBoxShowClosedAz.Location = new Point(3, 241);
            checkBoxShowClosedAz.Margin = new Padding(3, 0, 3, 0);
            checkBoxShowClosedAz.Name = "checkBoxShowClosedAz";
            checkBoxShowClosedAz.Size = new Size(159, 19);
            checkBoxShowClosedAz.TabIndex = 12;
            checkBoxShowClosedAz.Text = "Zeige abgeschlossene AZ";
            checkBoxShowClosedAz.UseVisualStyleBackColor = true;
            checkBoxShowClosedAz.CheckedChanged += checkBoxShowClosedAz_CheckedChanged;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(checkBoxShowClosedAz, 0, 1);
            tableLayoutPanel.Controls.Add(dataGridView, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.Size = new Size(716, 262);
            tableLayoutPanel.TabIndex = 13;
            // 
            // AmBlSelectionGridControl
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "AmBlSelectionGridControl";
            Size = new Size(716, 262);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        private AvaDataGridView dataGridView;
        private CheckBox checkBoxShowClosedAz;
        private TableLayoutPanel tableLayoutPanel;
    }
}
