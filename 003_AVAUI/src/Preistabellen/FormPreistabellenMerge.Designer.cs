using System.Windows.Forms;

namespace AVAUI.Preistabellen
{
    partial class FormPreistabellenMerge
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCancel = new LanbeVio.UiControls.AvaButton();
            buttonOK = new LanbeVio.UiControls.AvaButton();
            labelInfo = new System.Windows.Forms.Label();
            radioButtonComplement = new System.Windows.Forms.RadioButton();
            radioButtonReplace = new System.Windows.Forms.RadioButton();
            groupBoxImportMode = new System.Windows.Forms.GroupBox();
            checkBoxComplementPreishistory = new System.Windows.Forms.CheckBox();
            priceTableSelectorTarget = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            label2 = new System.Windows.Forms.Label();
            priceTableSelectorSource = new AVALibrary.PreistabelleUi.PreistabelleSelector();
            label1 = new System.Windows.Forms.Label();
            groupBoxImportMode.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(259, 182);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 13;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.Location = new System.Drawing.Point(153, 182);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 12;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Location = new System.Drawing.Point(-115, 255);
            labelInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            labelInfo.MaximumSize = new System.Drawing.Size(0, 0);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new System.Drawing.Size(0, 15);
            labelInfo.TabIndex = 11;
            // 
            // radioButtonComplement
            // 
            radioButtonComplement.AutoSize = true;
            radioButtonComplement.Location = new System.Drawing.Point(7, 51);
            radioButtonComplement.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonComplement.Name = "radioButtonComplement";
            radioButtonComplement.Size = new System.Drawing.Size(170, 19);
            radioButtonComplement.TabIndex = 1;
            radioButtonComplement.Text = "Vorhandene Preise belassen";
            radioButtonComplement.UseVisualStyleBackColor = true;
            radioButtonComplement.CheckedChanged += radioButtonComplement_CheckedChanged;
            // 
            // radioButtonReplace
            // 
            radioButtonReplace.AutoSize = true;
            radioButtonReplace.Checked = true;
            radioButtonReplace.Location = new System.Drawing.Point(7, 22);
            radioButtonReplace.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            radioButtonReplace.Name = "radioButtonReplace";
            radioButtonReplace.Size = new System.Drawing.Size(168, 19);
            radioButtonReplace.TabIndex = 0;
            radioButtonReplace.TabStop = true;
            radioButtonReplace.Text = "Vorhandene Preise ersetzen";
            radioButtonReplace.UseVisualStyleBackColor = true;
            // 
            // groupBoxImportMode
            // 
            tableLayoutPanel.SetColumnSpan(groupBoxImportMode, 2);
            groupBoxImportMode.Controls.Add(checkBoxComplementPreishistory);
            groupBoxImportMode.Controls.Add(radioButtonReplace);
            groupBoxImportMode.Controls.Add(radioButtonComplement);
            groupBoxImportMode.Dock = DockStyle.Fill;
            groupBoxImportMode.Location = new System.Drawing.Point(62, 63);
            groupBoxImportMode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            groupBoxImportMode.Name = "groupBoxImportMode";
            groupBoxImportMode.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxImportMode.Size = new System.Drawing.Size(296, 113);
            groupBoxImportMode.TabIndex = 14;
            groupBoxImportMode.TabStop = false;
            // 
            // checkBoxComplementPreishistory
            // 
            checkBoxComplementPreishistory.AutoSize = true;
            checkBoxComplementPreishistory.Enabled = false;
            checkBoxComplementPreishistory.Location = new System.Drawing.Point(35, 78);
            checkBoxComplementPreishistory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            checkBoxComplementPreishistory.Name = "checkBoxComplementPreishistory";
            checkBoxComplementPreishistory.Size = new System.Drawing.Size(148, 19);
            checkBoxComplementPreishistory.TabIndex = 2;
            checkBoxComplementPreishistory.Text = "Preishistorie ergänzen";
            checkBoxComplementPreishistory.UseVisualStyleBackColor = true;
            checkBoxComplementPreishistory.Visible = false;
            // 
            // priceTableSelectorTarget
            // 
            priceTableSelectorTarget.AllowCreateNew = false;
            tableLayoutPanel.SetColumnSpan(priceTableSelectorTarget, 2);
            priceTableSelectorTarget.Dock = DockStyle.Fill;
            priceTableSelectorTarget.Location = new System.Drawing.Point(62, 33);
            priceTableSelectorTarget.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            priceTableSelectorTarget.MinimumSize = new System.Drawing.Size(0, 0);
            priceTableSelectorTarget.Name = "priceTableSelectorTarget";
            priceTableSelectorTarget.Size = new System.Drawing.Size(296, 28);
            priceTableSelectorTarget.TabIndex = 15;
            priceTableSelectorTarget.Value = null;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(label2, 0, 1);
            tableLayoutPanel.Controls.Add(priceTableSelectorSource, 1, 0);
            tableLayoutPanel.Controls.Add(priceTableSelectorTarget, 1, 1);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 3);
            tableLayoutPanel.Controls.Add(groupBoxImportMode, 1, 2);
            tableLayoutPanel.Controls.Add(buttonOK, 1, 3);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(362, 209);
            tableLayoutPanel.TabIndex = 16;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(4, 30);
            label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(50, 30);
            label2.TabIndex = 18;
            label2.Text = "Ziel";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // priceTableSelectorSource
            // 
            priceTableSelectorSource.AllowCreateNew = false;
            tableLayoutPanel.SetColumnSpan(priceTableSelectorSource, 2);
            priceTableSelectorSource.Dock = DockStyle.Fill;
            priceTableSelectorSource.Location = new System.Drawing.Point(62, 3);
            priceTableSelectorSource.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            priceTableSelectorSource.MinimumSize = new System.Drawing.Size(0, 0);
            priceTableSelectorSource.Name = "priceTableSelectorSource";
            priceTableSelectorSource.Size = new System.Drawing.Size(296, 28);
            priceTableSelectorSource.TabIndex = 16;
            priceTableSelectorSource.Value = null;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(4, 0);
            label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(50, 30);
            label1.TabIndex = 17;
            label1.Text = "Quelle";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormPreistabellenMerge
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(362, 209);
            Controls.Add(tableLayoutPanel);
            Controls.Add(labelInfo);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPreistabellenMerge";
            Text = "Preistabellen zusammenführen";
            Load += FormPreistabellenImport_Load;
            groupBoxImportMode.ResumeLayout(false);
            groupBoxImportMode.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private LanbeVio.UiControls.AvaButton buttonCancel;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.RadioButton radioButtonComplement;
        private System.Windows.Forms.RadioButton radioButtonReplace;
        private System.Windows.Forms.GroupBox groupBoxImportMode;
        private AVALibrary.PreistabelleUi.PreistabelleSelector priceTableSelectorTarget;
        private TableLayoutPanel tableLayoutPanel;
        private AVALibrary.PreistabelleUi.PreistabelleSelector priceTableSelectorSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxComplementPreishistory;
    }
}
