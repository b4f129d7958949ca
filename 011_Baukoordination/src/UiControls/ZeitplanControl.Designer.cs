using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace Baukoordination.UiControls
{
    partial class ZeitplanControl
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
            this.tableLayoutPanelZeitplanInsert = new System.Windows.Forms.TableLayoutPanel();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.dataGridViewZeitplan = new AvaDataGridViewBauzeit();
            this.buttonRemoveDate = new AvaButton();
            this.buttonAddDate = new AvaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.siGeBtSelectorDate = new SiGeBtSelector();
            this.tableLayoutPanelZeitplanInsert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZeitplan)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelZeitplanInsert
            // 
            this.tableLayoutPanelZeitplanInsert.ColumnCount = 6;
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelZeitplanInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.dateTimePickerFrom, 1, 0);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.dataGridViewZeitplan, 0, 1);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.buttonRemoveDate, 5, 0);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.buttonAddDate, 4, 0);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.dateTimePickerTo, 3, 0);
            this.tableLayoutPanelZeitplanInsert.Controls.Add(this.siGeBtSelectorDate, 0, 0);
            this.tableLayoutPanelZeitplanInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelZeitplanInsert.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelZeitplanInsert.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanelZeitplanInsert.Name = "tableLayoutPanelZeitplanInsert";
            this.tableLayoutPanelZeitplanInsert.RowCount = 2;
            this.tableLayoutPanelZeitplanInsert.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelZeitplanInsert.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelZeitplanInsert.Size = new System.Drawing.Size(1244, 708);
            this.tableLayoutPanelZeitplanInsert.TabIndex = 7;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(113, 3);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(505, 20);
            this.dateTimePickerFrom.TabIndex = 2;
            // 
            // dataGridViewZeitplan
            // 
            this.dataGridViewZeitplan.AllowUserToAddRows = false;
            this.dataGridViewZeitplan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewZeitplan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanelZeitplanInsert.SetColumnSpan(this.dataGridViewZeitplan, 6);
            this.dataGridViewZeitplan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewZeitplan.Location = new System.Drawing.Point(3, 30);
            this.dataGridViewZeitplan.MultiSelect = false;
            this.dataGridViewZeitplan.Name = "dataGridViewZeitplan";
            this.dataGridViewZeitplan.RowHeadersVisible = false;
            this.dataGridViewZeitplan.RowTemplate.Height = 24;
            this.dataGridViewZeitplan.SelectedIndex = "";
            this.dataGridViewZeitplan.SelectionMode = AvaSelectionMode.CellSelect;
            this.dataGridViewZeitplan.ShowCellToolTips = false;
            this.dataGridViewZeitplan.Size = new System.Drawing.Size(1238, 675);
            this.dataGridViewZeitplan.TabIndex = 0;
            this.dataGridViewZeitplan.VirtualMode = true;
            this.dataGridViewZeitplan.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewZeitplan_CellValidating);
            // 
            // buttonRemoveDate
            // 
            this.buttonRemoveDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDate.Location = new System.Drawing.Point(1209, 3);
            this.buttonRemoveDate.Name = "buttonRemoveDate";
            this.buttonRemoveDate.Role = ButtonRole.Compact;
            this.buttonRemoveDate.TabIndex = 5;
            this.buttonRemoveDate.Text = "-";
            this.buttonRemoveDate.UseVisualStyleBackColor = true;
            this.buttonRemoveDate.Click += new System.EventHandler(this.buttonRemoveDate_Click);
            // 
            // buttonAddDate
            // 
            this.buttonAddDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddDate.Location = new System.Drawing.Point(1170, 3);
            this.buttonAddDate.Name = "buttonAddDate";
            this.buttonAddDate.Role = ButtonRole.Compact;
            this.buttonAddDate.TabIndex = 4;
            this.buttonAddDate.Text = "+";
            this.buttonAddDate.UseVisualStyleBackColor = true;
            this.buttonAddDate.Click += new System.EventHandler(this.buttonAddDate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(624, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 27);
            this.label1.TabIndex = 5;
            this.label1.Text = "bis";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTo.Location = new System.Drawing.Point(659, 3);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(505, 20);
            this.dateTimePickerTo.TabIndex = 3;
            // 
            // siGeBtSelectorDate
            // 
            this.siGeBtSelectorDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.siGeBtSelectorDate.Location = new System.Drawing.Point(0, 0);
            this.siGeBtSelectorDate.Margin = new System.Windows.Forms.Padding(0);
            this.siGeBtSelectorDate.Name = "siGeBtSelectorDate";
            this.siGeBtSelectorDate.Size = new System.Drawing.Size(110, 27);
            this.siGeBtSelectorDate.TabIndex = 1;
            // 
            // ZeitplanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelZeitplanInsert);
            this.Name = "ZeitplanControl";
            this.Size = new System.Drawing.Size(1244, 708);
            this.tableLayoutPanelZeitplanInsert.ResumeLayout(false);
            this.tableLayoutPanelZeitplanInsert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZeitplan)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZeitplanInsert;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private AvaDataGridViewBauzeit dataGridViewZeitplan;
        private AvaButton buttonRemoveDate;
        private AvaButton buttonAddDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private SiGeBtSelector siGeBtSelectorDate;
    }
}
