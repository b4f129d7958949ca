using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.ParamUi
{
    partial class ParameterlistenSelectorControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridView = new AvaDataGridView();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            parameterDetailControl1 = new ParameterDetailControl();
            parameterListenDetail1 = new ParameterListenDetail();
            comboBoxParameterlists = new AvaComboBox();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(0, 0);
            dataGridView.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(203, 235);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.SelectedRowChanged += dataGridView_SelectionChanged;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(splitContainer1, 0, 1);
            tableLayoutPanel.Controls.Add(comboBoxParameterlists, 0, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(617, 271);
            tableLayoutPanel.TabIndex = 1;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 33);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(dataGridView);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(parameterListenDetail1);
            splitContainer1.Panel2.Controls.Add(parameterDetailControl1);
            splitContainer1.Size = new System.Drawing.Size(611, 235);
            splitContainer1.SplitterDistance = 203;
            splitContainer1.TabIndex = 2;
            // 
            // parameterDetailControl1
            // 
            parameterDetailControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            parameterDetailControl1.Location = new System.Drawing.Point(0, 0);
            parameterDetailControl1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            parameterDetailControl1.Name = "parameterDetailControl1";
            parameterDetailControl1.ReadOnly = false;
            parameterDetailControl1.Size = new System.Drawing.Size(404, 235);
            parameterDetailControl1.TabIndex = 0;
            // 
            // parameterListenDetail1
            // 
            parameterListenDetail1.Dock = System.Windows.Forms.DockStyle.Fill;
            parameterListenDetail1.Location = new System.Drawing.Point(0, 0);
            parameterListenDetail1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            parameterListenDetail1.Name = "parameterListenDetail1";
            parameterListenDetail1.ReadOnly = false;
            parameterListenDetail1.Size = new System.Drawing.Size(404, 235);
            parameterListenDetail1.TabIndex = 1;
            // 
            // comboBoxParameterlists
            // 
            comboBoxParameterlists.FormattingEnabled = true;
            comboBoxParameterlists.Location = new System.Drawing.Point(3, 3);
            comboBoxParameterlists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            comboBoxParameterlists.Name = "comboBoxParameterlists";
            comboBoxParameterlists.Size = new System.Drawing.Size(121, 24);
            comboBoxParameterlists.TabIndex = 0;
            // 
            // ParameterlistenSelectorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "ParameterlistenSelectorControl";
            Size = new System.Drawing.Size(617, 271);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private AvaDataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private AvaComboBox comboBoxParameterlists;
        private ParameterDetailControl parameterDetailControl1;
        private ParameterListenDetail parameterListenDetail1;
    }
}
