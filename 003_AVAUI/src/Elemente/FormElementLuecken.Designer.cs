namespace AVAUI.Elemente
{
    partial class FormElementLuecken
    {
        /// <summary>
        /// Erforderliche Designervariable.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewProperties = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.tableLayoutPanelRightPanel = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonEmpty = new System.Windows.Forms.RadioButton();
            this.radioButtonFixedText = new System.Windows.Forms.RadioButton();
            this.radioButtonElementProperty = new System.Windows.Forms.RadioButton();
            this.avaLueckenControl = new AVALibrary.RichTextEdit.Luecken.AvaLueckenControl();
            this.devXEditorLangtextOriginal = new AVALibrary.RichTextEdit.DevXEditor();
            this.tableLayoutPanelLeftPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxEinheit = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxStichwort = new LanbeVio.UiControls.SydanixTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lueckenSelector = new AVALibrary.Selectors.LueckenSelector();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProperties)).BeginInit();
            this.tableLayoutPanelRightPanel.SuspendLayout();
            this.tableLayoutPanelLeftPanel.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // dataGridViewProperties
            //
            this.dataGridViewProperties.AllowUserToAddRows = false;
            this.dataGridViewProperties.AllowUserToDeleteRows = false;
            this.dataGridViewProperties.AllowUserToResizeRows = false;
            this.dataGridViewProperties.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanelRightPanel.SetColumnSpan(this.dataGridViewProperties, 3);
            this.dataGridViewProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProperties.EnableCompactMode = false;
            this.dataGridViewProperties.Location = new System.Drawing.Point(4, 27);
            this.dataGridViewProperties.Margin = new System.Windows.Forms.Padding(3);
            this.dataGridViewProperties.MultiSelect = false;
            this.dataGridViewProperties.Name = "dataGridViewProperties";
            this.dataGridViewProperties.RowHeadersVisible = false;
            this.dataGridViewProperties.RowTemplate.Height = 24;
            this.dataGridViewProperties.SelectedIndex = "";
            this.dataGridViewProperties.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridViewProperties.ShowCellToolTips = false;
            this.dataGridViewProperties.Size = new System.Drawing.Size(518, 288);
            this.dataGridViewProperties.TabIndex = 86;
            this.dataGridViewProperties.VirtualMode = true;
            //
            // tableLayoutPanelRightPanel
            //
            this.tableLayoutPanelRightPanel.ColumnCount = 3;
            this.tableLayoutPanelRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightPanel.Controls.Add(this.dataGridViewProperties, 0, 1);
            this.tableLayoutPanelRightPanel.Controls.Add(this.radioButtonEmpty, 0, 0);
            this.tableLayoutPanelRightPanel.Controls.Add(this.radioButtonFixedText, 1, 0);
            this.tableLayoutPanelRightPanel.Controls.Add(this.radioButtonElementProperty, 2, 0);
            this.tableLayoutPanelRightPanel.Controls.Add(this.avaLueckenControl, 0, 2);
            this.tableLayoutPanelRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelRightPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightPanel.Name = "tableLayoutPanelRightPanel";
            this.tableLayoutPanelRightPanel.RowCount = 3;
            this.tableLayoutPanelRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRightPanel.Size = new System.Drawing.Size(526, 612);
            this.tableLayoutPanelRightPanel.TabIndex = 85;
            //
            // radioButtonEmpty
            //
            this.radioButtonEmpty.AutoSize = true;
            this.radioButtonEmpty.Checked = true;
            this.radioButtonEmpty.Location = new System.Drawing.Point(4, 3);
            this.radioButtonEmpty.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonEmpty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonEmpty.Name = "radioButtonEmpty";
            this.radioButtonEmpty.Size = new System.Drawing.Size(92, 18);
            this.radioButtonEmpty.TabIndex = 82;
            this.radioButtonEmpty.TabStop = true;
            this.radioButtonEmpty.Text = "Leer";
            this.radioButtonEmpty.UseVisualStyleBackColor = true;
            this.radioButtonEmpty.CheckedChanged += new System.EventHandler(this.radioButtonDefaultText_CheckedChanged);
            //
            // radioButtonFixedText
            //
            this.radioButtonFixedText.AutoSize = true;
            this.radioButtonFixedText.Location = new System.Drawing.Point(104, 3);
            this.radioButtonFixedText.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonFixedText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonFixedText.Name = "radioButtonFixedText";
            this.radioButtonFixedText.Size = new System.Drawing.Size(92, 18);
            this.radioButtonFixedText.TabIndex = 83;
            this.radioButtonFixedText.Text = "Vorgabetext";
            this.radioButtonFixedText.UseVisualStyleBackColor = true;
            this.radioButtonFixedText.CheckedChanged += new System.EventHandler(this.radioButtonDefaultText_CheckedChanged);
            //
            // radioButtonElementProperty
            //
            this.radioButtonElementProperty.AutoSize = true;
            this.radioButtonElementProperty.Location = new System.Drawing.Point(204, 2);
            this.radioButtonElementProperty.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonElementProperty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonElementProperty.Name = "radioButtonElementProperty";
            this.radioButtonElementProperty.Size = new System.Drawing.Size(318, 20);
            this.radioButtonElementProperty.TabIndex = 84;
            this.radioButtonElementProperty.Text = "Elementwert\r\n";
            this.radioButtonElementProperty.UseVisualStyleBackColor = true;
            this.radioButtonElementProperty.CheckedChanged += new System.EventHandler(this.radioButtonDefaultText_CheckedChanged);
            //
            // avaLueckenControl
            //
            this.tableLayoutPanelRightPanel.SetColumnSpan(this.avaLueckenControl, 3);
            this.avaLueckenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avaLueckenControl.Location = new System.Drawing.Point(2, 320);
            this.avaLueckenControl.Margin = new System.Windows.Forms.Padding(2);
            this.avaLueckenControl.MinimumSize = new System.Drawing.Size(0, 0);
            this.avaLueckenControl.Name = "avaLueckenControl";
            this.avaLueckenControl.Size = new System.Drawing.Size(525, 305);
            this.avaLueckenControl.TabIndex = 87;
            //
            // devXEditorLangtextOriginal
            //
            this.devXEditorLangtextOriginal.AcceptsEscape = true;
            this.devXEditorLangtextOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devXEditorLangtextOriginal.Location = new System.Drawing.Point(5, 63);
            this.devXEditorLangtextOriginal.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.devXEditorLangtextOriginal.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.Document;
            this.devXEditorLangtextOriginal.Name = "devXEditorLangtextOriginal";
            this.devXEditorLangtextOriginal.Size = new System.Drawing.Size(455, 541);
            this.devXEditorLangtextOriginal.TabIndex = 78;
            this.devXEditorLangtextOriginal.TabStop = false;
            //
            // tableLayoutPanelLeftPanel
            //
            this.tableLayoutPanelLeftPanel.ColumnCount = 1;
            this.tableLayoutPanelLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftPanel.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelLeftPanel.Controls.Add(this.devXEditorLangtextOriginal, 0, 1);
            this.tableLayoutPanelLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLeftPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftPanel.Name = "tableLayoutPanelLeftPanel";
            this.tableLayoutPanelLeftPanel.RowCount = 2;
            this.tableLayoutPanelLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftPanel.Size = new System.Drawing.Size(465, 607);
            this.tableLayoutPanelLeftPanel.TabIndex = 75;
            //
            // tableLayoutPanelTop
            //
            this.tableLayoutPanelTop.ColumnCount = 4;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelTop.Controls.Add(this.textBoxEinheit, 3, 1);
            this.tableLayoutPanelTop.Controls.Add(this.textBoxStichwort, 1, 1);
            this.tableLayoutPanelTop.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelTop.Controls.Add(this.label2, 2, 1);
            this.tableLayoutPanelTop.Controls.Add(this.lueckenSelector, 0, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 3;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(465, 60);
            this.tableLayoutPanelTop.TabIndex = 79;
            //
            // textBoxEinheit
            //
            this.textBoxEinheit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxEinheit.Enabled = false;
            this.textBoxEinheit.Location = new System.Drawing.Point(399, 33);
            this.textBoxEinheit.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxEinheit.Name = "textBoxEinheit";
            this.textBoxEinheit.ReadOnly = true;
            this.textBoxEinheit.TabIndex = 42;
            this.textBoxEinheit.TabStop = false;
            //
            // textBoxStichwort
            //
            this.textBoxStichwort.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxStichwort.Enabled = false;
            this.textBoxStichwort.Location = new System.Drawing.Point(86, 33);
            this.textBoxStichwort.Margin = new System.Windows.Forms.Padding(3);
            this.textBoxStichwort.Name = "textBoxStichwort";
            this.textBoxStichwort.ReadOnly = true;
            this.textBoxStichwort.TabIndex = 43;
            this.textBoxStichwort.TabStop = false;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.label1.Location = new System.Drawing.Point(4, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 24);
            this.label1.TabIndex = 26;
            this.label1.Text = "Stichwort";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.label2.Location = new System.Drawing.Point(341, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 24);
            this.label2.TabIndex = 27;
            this.label2.Text = "Einheit";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lueckenSelector
            //
            this.tableLayoutPanelTop.SetColumnSpan(this.lueckenSelector, 4);
            this.lueckenSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lueckenSelector.Location = new System.Drawing.Point(0, 0);
            this.lueckenSelector.Margin = new System.Windows.Forms.Padding(0);
            this.lueckenSelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.lueckenSelector.Name = "lueckenSelector";
            this.lueckenSelector.Size = new System.Drawing.Size(465, 30);
            this.lueckenSelector.TabIndex = 1;
            //
            // splitContainer
            //
            this.tableLayoutPanel.SetColumnSpan(this.splitContainer, 2);
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(4, 3);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(3);
            this.splitContainer.Name = "splitContainer";
            //
            // splitContainer.Panel1
            //
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelLeftPanel);
            this.splitContainer.Panel1MinSize = 271;
            //
            // splitContainer.Panel2
            //
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelRightPanel);
            this.splitContainer.Panel2MinSize = 450;
            this.splitContainer.Size = new System.Drawing.Size(995, 612);
            this.splitContainer.SplitterDistance = 464;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 2;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel.Controls.Add(this.splitContainer, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOk, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1003, 647);
            this.tableLayoutPanel.TabIndex = 3;
            //
            // buttonOk
            //
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonOk.Location = new System.Drawing.Point(792, 621);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Okay";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonCancel.Location = new System.Drawing.Point(898, 621);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // FormElementLuecken
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1003, 647);
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.MinimumSize = new System.Drawing.Size(931, 456);
            this.Name = "FormElementLuecken";
            this.ShowInTaskbar = false;
            this.Text = "Elementlücken";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormElementLuecken_FormClosing);
            this.Load += new System.EventHandler(this.FormElementLuecken_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProperties)).EndInit();
            this.tableLayoutPanelRightPanel.ResumeLayout(false);
            this.tableLayoutPanelRightPanel.PerformLayout();
            this.tableLayoutPanelLeftPanel.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private AVALibrary.RichTextEdit.DevXEditor devXEditorLangtextOriginal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightPanel;
        private System.Windows.Forms.RadioButton radioButtonEmpty;
        private System.Windows.Forms.RadioButton radioButtonFixedText;
        private System.Windows.Forms.RadioButton radioButtonElementProperty;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewProperties;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.AvaButton buttonOk;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private AVALibrary.RichTextEdit.Luecken.AvaLueckenControl avaLueckenControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private LanbeVio.UiControls.SydanixTextBox textBoxEinheit;
        private LanbeVio.UiControls.SydanixTextBox textBoxStichwort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AVALibrary.Selectors.LueckenSelector lueckenSelector;
    }
}
