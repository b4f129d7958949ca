using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Elements;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVALibrary.Selectors.Ifc
{
    partial class FormAvaRulDefinition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAvaRulDefinition));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            treeView = new System.Windows.Forms.TreeView();
            checkBoxDisplayTargetNames = new System.Windows.Forms.CheckBox();
            textBoxSearch = new SydanixTextBox();
            buttonSearch = new AvaButton();
            labelMatchResults = new System.Windows.Forms.Label();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            buttonLeft = new AvaButton();
            buttonRight = new AvaButton();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            comboBoxTargetProperty = new AvaComboBox();
            tableLayoutPanelSearchPanels = new System.Windows.Forms.TableLayoutPanel();
            comboBoxElementCategoryTarget = new ComboBoxElementCategory();
            textBoxProperty = new SydanixTextBox();
            splitContainer = new System.Windows.Forms.SplitContainer();
            dataGridView = new AvaDataGridView();
            buttonAdd = new AvaButton();
            buttonRemove = new AvaButton();
            textBoxEntity = new SydanixTextBox();
            textBoxPropertySet = new SydanixTextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            textBoxFactor = new SydanixMengenTextBox();
            label7 = new System.Windows.Forms.Label();
            buttonAdapt = new AvaButton();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelSearchPanels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // treeView
            // 
            treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView.Location = new System.Drawing.Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new System.Drawing.Size(266, 292);
            treeView.TabIndex = 0;
            treeView.TabStop = false;
            treeView.BeforeCollapse += treeView1_BeforeCollapse;
            treeView.AfterSelect += treeView1_AfterSelect;
            // 
            // checkBoxDisplayTargetNames
            // 
            checkBoxDisplayTargetNames.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxDisplayTargetNames.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(checkBoxDisplayTargetNames, 2);
            checkBoxDisplayTargetNames.Location = new System.Drawing.Point(3, 122);
            checkBoxDisplayTargetNames.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxDisplayTargetNames.Name = "checkBoxDisplayTargetNames";
            checkBoxDisplayTargetNames.Size = new System.Drawing.Size(120, 17);
            checkBoxDisplayTargetNames.TabIndex = 4;
            checkBoxDisplayTargetNames.TabStop = false;
            checkBoxDisplayTargetNames.Text = "Zeige Zuordnungen";
            checkBoxDisplayTargetNames.UseVisualStyleBackColor = true;
            checkBoxDisplayTargetNames.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // textBoxSearch
            // 
            textBoxSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxSearch.Location = new System.Drawing.Point(3, 3);
            textBoxSearch.Name = "textBoxSearch";
            textBoxSearch.TabIndex = 0;
            textBoxSearch.TextChanged += textBox1_TextChanged;
            textBoxSearch.KeyDown += textBoxSearch_KeyDown;
            // 
            // buttonSearch
            // 
            buttonSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            buttonSearch.Image = (System.Drawing.Image)resources.GetObject("buttonSearch.Image");
            buttonSearch.Location = new System.Drawing.Point(381, 1);
            buttonSearch.Margin = new System.Windows.Forms.Padding(1);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.Role = ButtonRole.Image;
            buttonSearch.TabIndex = 1;
            buttonSearch.UseVisualStyleBackColor = true;
            buttonSearch.Click += buttonSearch_Click;
            // 
            // labelMatchResults
            // 
            labelMatchResults.AutoSize = true;
            labelMatchResults.Location = new System.Drawing.Point(322, 120);
            labelMatchResults.Name = "labelMatchResults";
            labelMatchResults.Size = new System.Drawing.Size(78, 13);
            labelMatchResults.TabIndex = 7;
            labelMatchResults.Text = "5 match results";
            labelMatchResults.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelMatchResults.Visible = false;
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonLeft
            // 
            buttonLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            buttonLeft.Image = (System.Drawing.Image)resources.GetObject("buttonLeft.Image");
            buttonLeft.Location = new System.Drawing.Point(407, 1);
            buttonLeft.Margin = new System.Windows.Forms.Padding(1);
            buttonLeft.Name = "buttonLeft";
            buttonLeft.Role = ButtonRole.Image;
            buttonLeft.TabIndex = 11;
            buttonLeft.TabStop = false;
            buttonLeft.UseVisualStyleBackColor = true;
            buttonLeft.Visible = false;
            buttonLeft.Click += buttonLeft_Click;
            // 
            // buttonRight
            // 
            buttonRight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            buttonRight.Image = (System.Drawing.Image)resources.GetObject("buttonRight.Image");
            buttonRight.Location = new System.Drawing.Point(433, 1);
            buttonRight.Margin = new System.Windows.Forms.Padding(1);
            buttonRight.Name = "buttonRight";
            buttonRight.Role = ButtonRole.Image;
            buttonRight.TabIndex = 12;
            buttonRight.TabStop = false;
            buttonRight.UseVisualStyleBackColor = true;
            buttonRight.Visible = false;
            buttonRight.Click += buttonRight_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(355, 442);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 13;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(461, 442);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 14;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            tableLayoutPanel.Controls.Add(comboBoxTargetProperty, 3, 2);
            tableLayoutPanel.Controls.Add(tableLayoutPanelSearchPanels, 0, 4);
            tableLayoutPanel.Controls.Add(comboBoxElementCategoryTarget, 3, 1);
            tableLayoutPanel.Controls.Add(textBoxProperty, 1, 3);
            tableLayoutPanel.Controls.Add(buttonCancel, 4, 7);
            tableLayoutPanel.Controls.Add(splitContainer, 0, 6);
            tableLayoutPanel.Controls.Add(checkBoxDisplayTargetNames, 0, 5);
            tableLayoutPanel.Controls.Add(buttonAdd, 4, 1);
            tableLayoutPanel.Controls.Add(buttonRemove, 4, 2);
            tableLayoutPanel.Controls.Add(textBoxEntity, 1, 1);
            tableLayoutPanel.Controls.Add(textBoxPropertySet, 1, 2);
            tableLayoutPanel.Controls.Add(label1, 0, 1);
            tableLayoutPanel.Controls.Add(label2, 0, 2);
            tableLayoutPanel.Controls.Add(label3, 0, 3);
            tableLayoutPanel.Controls.Add(label4, 2, 1);
            tableLayoutPanel.Controls.Add(label5, 2, 2);
            tableLayoutPanel.Controls.Add(buttonOkay, 3, 7);
            tableLayoutPanel.Controls.Add(textBoxFactor, 3, 3);
            tableLayoutPanel.Controls.Add(label7, 2, 3);
            tableLayoutPanel.Controls.Add(buttonAdapt, 4, 4);
            tableLayoutPanel.Controls.Add(labelMatchResults, 3, 5);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 8;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(565, 468);
            tableLayoutPanel.TabIndex = 15;
            // 
            // comboBoxTargetProperty
            // 
            comboBoxTargetProperty.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            comboBoxTargetProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxTargetProperty.FormattingEnabled = true;
            comboBoxTargetProperty.Location = new System.Drawing.Point(322, 39);
            comboBoxTargetProperty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            comboBoxTargetProperty.Name = "comboBoxTargetProperty";
            comboBoxTargetProperty.TabIndex = 7;
            // 
            // tableLayoutPanelSearchPanels
            // 
            tableLayoutPanelSearchPanels.ColumnCount = 4;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelSearchPanels, 4);
            tableLayoutPanelSearchPanels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSearchPanels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            tableLayoutPanelSearchPanels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            tableLayoutPanelSearchPanels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            tableLayoutPanelSearchPanels.Controls.Add(buttonRight, 3, 0);
            tableLayoutPanelSearchPanels.Controls.Add(buttonLeft, 2, 0);
            tableLayoutPanelSearchPanels.Controls.Add(buttonSearch, 1, 0);
            tableLayoutPanelSearchPanels.Controls.Add(textBoxSearch, 0, 0);
            tableLayoutPanelSearchPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSearchPanels.Location = new System.Drawing.Point(0, 93);
            tableLayoutPanelSearchPanels.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelSearchPanels.Name = "tableLayoutPanelSearchPanels";
            tableLayoutPanelSearchPanels.RowCount = 1;
            tableLayoutPanelSearchPanels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSearchPanels.Size = new System.Drawing.Size(458, 27);
            tableLayoutPanelSearchPanels.TabIndex = 16;
            // 
            // comboBoxElementCategoryTarget
            // 
            comboBoxElementCategoryTarget.BackColor = System.Drawing.SystemColors.Control;
            comboBoxElementCategoryTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxElementCategoryTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxElementCategoryTarget.FormattingEnabled = true;
            comboBoxElementCategoryTarget.HideArrowOnReadonly = true;
            comboBoxElementCategoryTarget.Location = new System.Drawing.Point(322, 10);
            comboBoxElementCategoryTarget.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            comboBoxElementCategoryTarget.Name = "comboBoxElementCategoryTarget";
            comboBoxElementCategoryTarget.ReadOnly = false;
            comboBoxElementCategoryTarget.Size = new System.Drawing.Size(133, 21);
            comboBoxElementCategoryTarget.TabIndex = 3;
            comboBoxElementCategoryTarget.Value = (ElementCategory)resources.GetObject("comboBoxElementCategoryTarget.Value");
            // 
            // textBoxProperty
            // 
            textBoxProperty.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxProperty.Location = new System.Drawing.Point(93, 68);
            textBoxProperty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxProperty.Name = "textBoxProperty";
            textBoxProperty.TabIndex = 2;
            // 
            // splitContainer
            // 
            tableLayoutPanel.SetColumnSpan(splitContainer, 5);
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(3, 144);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(treeView);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(dataGridView);
            splitContainer.Size = new System.Drawing.Size(559, 292);
            splitContainer.SplitterDistance = 266;
            splitContainer.TabIndex = 15;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle20;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.Location = new System.Drawing.Point(0, 0);
            dataGridView.Name = "dataGridView";
            dataGridView.RowTemplate.Height = 25;
            dataGridView.Size = new System.Drawing.Size(289, 292);
            dataGridView.TabIndex = 3;
            dataGridView.TabStop = false;
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new System.Drawing.Point(461, 9);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.TabIndex = 20;
            buttonAdd.Text = "Hinzufügen";
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;
            // 
            // buttonRemove
            // 
            buttonRemove.Location = new System.Drawing.Point(461, 38);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.TabIndex = 21;
            buttonRemove.Text = "Entfernen";
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += buttonRemove_Click;
            // 
            // textBoxEntity
            // 
            textBoxEntity.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxEntity.Location = new System.Drawing.Point(93, 10);
            textBoxEntity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxEntity.Name = "textBoxEntity";
            textBoxEntity.TabIndex = 0;
            // 
            // textBoxPropertySet
            // 
            textBoxPropertySet.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxPropertySet.Location = new System.Drawing.Point(93, 39);
            textBoxPropertySet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxPropertySet.Name = "textBoxPropertySet";
            textBoxPropertySet.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 6);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(84, 29);
            label1.TabIndex = 22;
            label1.Text = "IFC-Entity";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 35);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 29);
            label2.TabIndex = 23;
            label2.Text = "IFC-PropertySet";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 64);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(84, 29);
            label3.TabIndex = 24;
            label3.Text = "IFC-Property";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(232, 6);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(84, 29);
            label4.TabIndex = 25;
            label4.Text = "AVA-Element";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(232, 35);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 29);
            label5.TabIndex = 26;
            label5.Text = "AVA-Property";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFactor
            // 
            textBoxFactor.DecimalDigits = 6;
            textBoxFactor.DecimalValue = new decimal(new int[] { 1000000, 0, 0, 393216 });
            textBoxFactor.Location = new System.Drawing.Point(322, 68);
            textBoxFactor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxFactor.Name = "textBoxFactor";
            textBoxFactor.Size = new System.Drawing.Size(93, 24);
            textBoxFactor.TabIndex = 29;
            textBoxFactor.Text = "1.000000";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(232, 64);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(84, 29);
            label7.TabIndex = 30;
            label7.Text = "Faktor";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonAdapt
            // 
            buttonAdapt.Location = new System.Drawing.Point(461, 96);
            buttonAdapt.Name = "buttonAdapt";
            buttonAdapt.TabIndex = 31;
            buttonAdapt.Text = "Übernehmen";
            buttonAdapt.UseVisualStyleBackColor = true;
            buttonAdapt.Click += buttonAdapt_Click;
            // 
            // FormAvaRulDefinition
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(565, 468);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "FormAvaRulDefinition";
            Text = "Graphische Defintion";
            Load += FormAvaRulDefinition_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelSearchPanels.ResumeLayout(false);
            tableLayoutPanelSearchPanels.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.CheckBox checkBoxDisplayTargetNames;
        private SydanixTextBox textBoxSearch;
        private AvaButton buttonSearch;
        private System.Windows.Forms.Label labelMatchResults;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private AvaButton buttonLeft;
        private AvaButton buttonRight;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearchPanels;
        private System.Windows.Forms.SplitContainer splitContainer;
        private AvaComboBox comboBoxTargetProperty;
        private ComboBoxElementCategory comboBoxElementCategoryTarget;
        private SydanixTextBox textBoxProperty;
        private AvaDataGridView dataGridView;
        private AvaButton buttonAdd;
        private AvaButton buttonRemove;
        private SydanixTextBox textBoxEntity;
        private SydanixTextBox textBoxPropertySet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private SydanixMengenTextBox textBoxFactor;
        private System.Windows.Forms.Label label7;
        private AvaButton buttonAdapt;
    }
}
