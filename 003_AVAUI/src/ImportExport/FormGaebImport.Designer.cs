using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAUI.ImportExport
{
    partial class FormGaebImport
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
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            treeView = new System.Windows.Forms.TreeView();
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            buttonAddText = new LanbeVio.UiControls.AvaButton();
            buttonProjectInfo = new LanbeVio.UiControls.AvaButton();
            buttonOkay = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            splitContainer = new System.Windows.Forms.SplitContainer();
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            checkBoxButtonDetails = new LanbeVio.UiControls.AvaToggleButton();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new System.Drawing.Point(0, 704);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1233, 22);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // treeView
            // 
            treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView.Location = new System.Drawing.Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new System.Drawing.Size(409, 600);
            treeView.TabIndex = 3;
            treeView.AfterSelect += treeView1_AfterSelect;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.Location = new System.Drawing.Point(0, 0);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(814, 600);
            dataGridView.TabIndex = 4;
            dataGridView.VirtualMode = true;
            dataGridView.ActiveRowChanged += dataGridView_ActiveRowChanged;
            dataGridView.RowEnter += dataGridView_RowEnter;
            dataGridView.SelectedRowChanged += dataGridView_SelectionChanged;
            // 
            // buttonAddText
            // 
            buttonAddText.Location = new System.Drawing.Point(63, 12);
            buttonAddText.Name = "buttonAddText";
            buttonAddText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonAddText.TabIndex = 5;
            buttonAddText.Text = "Vertragstext";
            buttonAddText.UseVisualStyleBackColor = true;
            buttonAddText.Click += buttonAddText_Click;
            // 
            // buttonProjectInfo
            // 
            buttonProjectInfo.Location = new System.Drawing.Point(3, 12);
            buttonProjectInfo.Name = "buttonProjectInfo";
            buttonProjectInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonProjectInfo.TabIndex = 6;
            buttonProjectInfo.Text = "Projekt Info";
            buttonProjectInfo.UseVisualStyleBackColor = true;
            buttonProjectInfo.Click += buttonProjectInfo_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(1037, 678);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 7;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(splitContainer, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonProjectInfo, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonOkay, 2, 3);
            tableLayoutPanel1.Controls.Add(buttonAddText, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonCancel, 3, 3);
            tableLayoutPanel1.Controls.Add(checkBoxButtonDetails, 2, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.Size = new System.Drawing.Size(1233, 704);
            tableLayoutPanel1.TabIndex = 8;
            // 
            // splitContainer
            // 
            tableLayoutPanel1.SetColumnSpan(splitContainer, 4);
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(3, 72);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(treeView);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(dataGridView);
            splitContainer.Size = new System.Drawing.Size(1227, 600);
            splitContainer.SplitterDistance = 409;
            splitContainer.TabIndex = 9;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(1130, 678);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 8;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxButtonDetails
            // 
            checkBoxButtonDetails.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxButtonDetails.Location = new System.Drawing.Point(1130, 12);
            checkBoxButtonDetails.Name = "checkBoxButtonDetails";
            checkBoxButtonDetails.TabIndex = 10;
            checkBoxButtonDetails.Text = "Details";
            checkBoxButtonDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            checkBoxButtonDetails.UseVisualStyleBackColor = true;
            checkBoxButtonDetails.CheckedChanged += checkBoxButtonDetails_CheckedChanged;
            // 
            // FormGaebImport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(1233, 726);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(statusStrip1);
            Name = "FormGaebImport";
            Text = "GAEB - Import";
            Load += FormGaebImport_Load;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TreeView treeView;
        private AvaDataGridView dataGridView;
        private AvaButton buttonAddText;
        private AvaButton buttonProjectInfo;
        private AvaButton buttonOkay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer;
        private AvaButton buttonCancel;
        private AvaToggleButton checkBoxButtonDetails;
    }
}
