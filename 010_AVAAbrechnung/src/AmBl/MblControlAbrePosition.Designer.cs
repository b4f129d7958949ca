namespace AVAAbrechnung.AmBl
{
    partial class MblControlAbrePosition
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            groupSelector = new AVALibrary.Selectors.GroupSelector();
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            akzSelector = new AVALibrary.GroupUi.AkzSelector();
            lzSelector = new UiControls.LzSelector();
            filterControl = new LanbeVio.UiControls.FilterControl();
            checkBoxVariable = new System.Windows.Forms.CheckBox();
            textBoxVariable = new LanbeVio.UiControls.AbisTextBox();
            avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(groupSelector, 0, 0);
            tableLayoutPanel.Controls.Add(dataGridView, 0, 3);
            tableLayoutPanel.Controls.Add(akzSelector, 0, 1);
            tableLayoutPanel.Controls.Add(lzSelector, 0, 2);
            tableLayoutPanel.Controls.Add(filterControl, 2, 2);
            tableLayoutPanel.Controls.Add(checkBoxVariable, 0, 4);
            tableLayoutPanel.Controls.Add(textBoxVariable, 1, 4);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(527, 302);
            tableLayoutPanel.TabIndex = 57;
            // 
            // groupSelector
            // 
            tableLayoutPanel.SetColumnSpan(groupSelector, 3);
            groupSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new System.Drawing.Point(2, 2);
            groupSelector.Margin = new System.Windows.Forms.Padding(2);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new System.Drawing.Size(523, 52);
            groupSelector.TabIndex = 55;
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
            tableLayoutPanel.SetColumnSpan(dataGridView, 3);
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
            dataGridView.Location = new System.Drawing.Point(3, 118);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.NoSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(521, 151);
            dataGridView.TabIndex = 1;
            dataGridView.VirtualMode = true;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            // 
            // akzSelector
            // 
            akzSelector.AllowCreateNew = false;
            tableLayoutPanel.SetColumnSpan(akzSelector, 3);
            akzSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            akzSelector.Location = new System.Drawing.Point(3, 59);
            akzSelector.Name = "akzSelector";
            akzSelector.Size = new System.Drawing.Size(521, 24);
            akzSelector.TabIndex = 2;
            akzSelector.Value = null;
            // 
            // lzSelector
            // 
            tableLayoutPanel.SetColumnSpan(lzSelector, 2);
            lzSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            lzSelector.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lzSelector.HideButton = false;
            lzSelector.Location = new System.Drawing.Point(3, 89);
            lzSelector.Name = "lzSelector";
            lzSelector.Size = new System.Drawing.Size(227, 23);
            lzSelector.TabIndex = 56;
            // 
            // filterControl
            // 
            filterControl.ButtonNextEnabled = false;
            filterControl.Delay = 3000;
            filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            filterControl.Location = new System.Drawing.Point(236, 89);
            filterControl.Name = "filterControl";
            filterControl.Size = new System.Drawing.Size(288, 23);
            filterControl.TabIndex = 3;
            filterControl.FilterTextChanged += FilterControlOnFilterTextChanged;
            // 
            // checkBoxVariable
            // 
            checkBoxVariable.AutoSize = true;
            checkBoxVariable.Location = new System.Drawing.Point(3, 275);
            checkBoxVariable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxVariable.Name = "checkBoxVariable";
            checkBoxVariable.Size = new System.Drawing.Size(67, 19);
            checkBoxVariable.TabIndex = 57;
            checkBoxVariable.Text = "Variable";
            checkBoxVariable.UseVisualStyleBackColor = true;
            checkBoxVariable.CheckedChanged += checkBoxVariable_CheckedChanged;
            // 
            // textBoxVariable
            // 
            textBoxVariable.DelayedTextChangedTimeout = 3000;
            textBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxVariable.Enabled = false;
            textBoxVariable.InputMask = LanbeVio.UiControls.TextBoxInputMask.Letters;
            textBoxVariable.Location = new System.Drawing.Point(96, 275);
            textBoxVariable.Name = "textBoxVariable";
            textBoxVariable.TabIndex = 58;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // MblControlAbrePosition
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Name = "MblControlAbrePosition";
            Size = new System.Drawing.Size(527, 302);
            FullyLoaded += MblControlPosition_FullyLoaded;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private AVALibrary.Selectors.GroupSelector groupSelector;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private AVALibrary.GroupUi.AkzSelector akzSelector;
        private LanbeVio.UiControls.FilterControl filterControl;
        private UiControls.LzSelector lzSelector;
        private System.Windows.Forms.CheckBox checkBoxVariable;
        private LanbeVio.UiControls.AbisTextBox textBoxVariable;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
    }
}
