using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAUI.Groups
{
    partial class FormVariantenDefinitionFromGroup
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
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            dataGridView = new AvaDataGridView();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            textBoxVarKz = new AbisTextBox();
            textBoxVarBezeichnung = new AbisTextBox();
            labelId = new System.Windows.Forms.Label();
            labelBezeichnung = new System.Windows.Forms.Label();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanelTop.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel.Controls.Add(buttonOkay, 1, 2);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 2);
            tableLayoutPanel.Controls.Add(tableLayoutPanelTop, 0, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(933, 519);
            tableLayoutPanel.TabIndex = 0;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tableLayoutPanel.SetColumnSpan(dataGridView, 3);
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(3, 33);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(927, 453);
            dataGridView.TabIndex = 2;
            dataGridView.VirtualMode = true;
            dataGridView.ActiveRowChanged += dataGridView_ActiveRowChanged;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new System.Drawing.Point(724, 492);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            buttonOkay.TabIndex = 3;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(830, 492);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTop
            // 
            tableLayoutPanelTop.ColumnCount = 4;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelTop, 3);
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTop.Controls.Add(textBoxVarKz, 1, 0);
            tableLayoutPanelTop.Controls.Add(textBoxVarBezeichnung, 3, 0);
            tableLayoutPanelTop.Controls.Add(labelId, 0, 0);
            tableLayoutPanelTop.Controls.Add(labelBezeichnung, 2, 0);
            tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            tableLayoutPanelTop.RowCount = 1;
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTop.Size = new System.Drawing.Size(933, 30);
            tableLayoutPanelTop.TabIndex = 1;
            // 
            // textBoxVarKz
            // 
            textBoxVarKz.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxVarKz.Location = new System.Drawing.Point(73, 3);
            textBoxVarKz.Name = "textBoxVarKz";
            textBoxVarKz.TabIndex = 3;
            // 
            // textBoxVarBezeichnung
            // 
            textBoxVarBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxVarBezeichnung.Location = new System.Drawing.Point(236, 3);
            textBoxVarBezeichnung.Name = "textBoxVarBezeichnung";
            textBoxVarBezeichnung.TabIndex = 4;

            // 
            // labelId
            // 
            labelId.AutoSize = true;
            labelId.Dock = System.Windows.Forms.DockStyle.Fill;
            labelId.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            labelId.Location = new System.Drawing.Point(3, 0);
            labelId.Name = "labelId";
            labelId.Size = new System.Drawing.Size(64, 30);
            labelId.TabIndex = 5;
            labelId.Text = "Zeichen";
            labelId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBezeichnung
            // 
            labelBezeichnung.AutoSize = true;
            labelBezeichnung.Dock = System.Windows.Forms.DockStyle.Fill;
            labelBezeichnung.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            labelBezeichnung.Location = new System.Drawing.Point(143, 0);
            labelBezeichnung.Name = "labelBezeichnung";
            labelBezeichnung.Size = new System.Drawing.Size(87, 30);
            labelBezeichnung.TabIndex = 6;
            labelBezeichnung.Text = "Bezeichnung";
            labelBezeichnung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormVariantenDefinitionFromGroup
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(933, 519);
            Controls.Add(tableLayoutPanel);
            Name = "FormVariantenDefinitionFromGroup";
            Text = "Varianten-Definition";
            FormClosing += FormVariantenDefinitionFromGroup_FormClosing;
            Load += FormVariantenDefinitionFromGroup_Load;
            tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanelTop.ResumeLayout(false);
            tableLayoutPanelTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private AvaDataGridView dataGridView;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private AbisTextBox textBoxVarKz;
        private AbisTextBox textBoxVarBezeichnung;
        private System.Windows.Forms.Label labelId;
        private System.Windows.Forms.Label labelBezeichnung;
    }
}
