using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.MbUi {
    partial class FormelFreiControl {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            labelErgebnis = new System.Windows.Forms.Label();
            tableLayoutPanelKommentar = new System.Windows.Forms.TableLayoutPanel();
            labelKommentar = new System.Windows.Forms.Label();
            buttonUndoKommentar = new AvaButton();
            textBoxComment = new AbisTextBox();
            tableLayoutPanelFreeFormula = new System.Windows.Forms.TableLayoutPanel();
            labelFreeFormula = new System.Windows.Forms.Label();
            splitContainer = new System.Windows.Forms.SplitContainer();
            textBoxFormulaContent = new AbisTextBox();
            tableLayoutPanelVariable = new System.Windows.Forms.TableLayoutPanel();
            labelVariable = new System.Windows.Forms.Label();
            listBoxVariable = new System.Windows.Forms.ListBox();
            textBoxVariableWert = new AbisTextBox();
            buttonVariableHinzufuegen = new AvaButton();
            buttonUndoFormel = new AvaButton();
            textBoxFormulaResult = new AbisMengenTextBox();
            checkBoxVariable = new System.Windows.Forms.CheckBox();
            textBoxVariable = new AbisTextBox();
            tableLayoutPanelPreis = new System.Windows.Forms.TableLayoutPanel();
            textBoxPp = new AbisPriceTextBox();
            textBoxEp = new AbisPriceTextBox();
            textBoxEinheit = new AbisTextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            avaErrorProvider = new AvaErrorProvider();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelKommentar.SuspendLayout();
            tableLayoutPanelFreeFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            tableLayoutPanelVariable.SuspendLayout();
            tableLayoutPanelPreis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(labelErgebnis, 0, 1);
            tableLayoutPanel.Controls.Add(tableLayoutPanelKommentar, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelFreeFormula, 2, 0);
            tableLayoutPanel.Controls.Add(textBoxFormulaResult, 1, 1);
            tableLayoutPanel.Controls.Add(checkBoxVariable, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxVariable, 1, 2);
            tableLayoutPanel.Controls.Add(tableLayoutPanelPreis, 2, 1);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(692, 302);
            tableLayoutPanel.TabIndex = 11;
            // 
            // labelErgebnis
            // 
            labelErgebnis.AutoSize = true;
            labelErgebnis.Dock = System.Windows.Forms.DockStyle.Fill;
            labelErgebnis.Location = new System.Drawing.Point(3, 226);
            labelErgebnis.Name = "labelErgebnis";
            labelErgebnis.Size = new System.Drawing.Size(87, 46);
            labelErgebnis.TabIndex = 7;
            labelErgebnis.Text = "Ergebnis";
            labelErgebnis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelKommentar
            // 
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelKommentar, 2);
            tableLayoutPanelKommentar.Controls.Add(buttonUndoKommentar, 1, 0);
            tableLayoutPanelKommentar.Controls.Add(textBoxComment, 0, 1);
            tableLayoutPanelKommentar.SetColumnSpan(textBoxComment, 2);
            tableLayoutPanelKommentar.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelKommentar.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanelKommentar.Name = "tableLayoutPanelKommentar";
            tableLayoutPanelKommentar.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelKommentar.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            tableLayoutPanelKommentar.Size = new System.Drawing.Size(227, 220);
            tableLayoutPanelKommentar.TabIndex = 8;
            tableLayoutPanelKommentar.TabStop = false;
            tableLayoutPanelKommentar.ColumnCount = 2;
            tableLayoutPanelKommentar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelKommentar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            tableLayoutPanelKommentar.RowCount = 2;
            tableLayoutPanelKommentar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelKommentar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelKommentar.Controls.Add(labelKommentar, 0, 0);
            labelKommentar.AutoSize = true;
            labelKommentar.Dock = System.Windows.Forms.DockStyle.Bottom;
            labelKommentar.Name = "labelKommentar";
            labelKommentar.Text = "Kommentar";
            // 
            // buttonUndoKommentar
            // 
            buttonUndoKommentar.Image = Resources.Arrow_UndoRevertRestore_16xLG_color;
            buttonUndoKommentar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonUndoKommentar.Margin = new System.Windows.Forms.Padding(3);
            buttonUndoKommentar.Name = "buttonUndoKommentar";
            buttonUndoKommentar.Role = ButtonRole.Normal;
            buttonUndoKommentar.TabIndex = 6;
            buttonUndoKommentar.TabStop = false;
            buttonUndoKommentar.UseVisualStyleBackColor = true;
            buttonUndoKommentar.Visible = false;
            buttonUndoKommentar.Click += buttonUndoKommentar_Click;
            // 
            // textBoxComment
            // 
            textBoxComment.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxComment.Margin = new System.Windows.Forms.Padding(0);
            textBoxComment.DelayedTextChangedTimeout = 3000;
            textBoxComment.InputMask = TextBoxInputMask.None;
            textBoxComment.Location = new System.Drawing.Point(4, 19);
            textBoxComment.Multiline = true;
            textBoxComment.Name = "textBoxComment";
            textBoxComment.Size = new System.Drawing.Size(219, 198);
            textBoxComment.TabIndex = 6;
            textBoxComment.TextChanged += textBoxComment_TextChanged;
            // 
            // tableLayoutPanelFreeFormula
            // 
            tableLayoutPanelFreeFormula.Controls.Add(splitContainer, 0, 1);
            tableLayoutPanelFreeFormula.SetColumnSpan(splitContainer, 2);
            tableLayoutPanelFreeFormula.Controls.Add(buttonUndoFormel, 1, 0);
            tableLayoutPanelFreeFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelFreeFormula.Location = new System.Drawing.Point(236, 3);
            tableLayoutPanelFreeFormula.Name = "tableLayoutPanelFreeFormula";
            tableLayoutPanelFreeFormula.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelFreeFormula.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            tableLayoutPanelFreeFormula.Size = new System.Drawing.Size(453, 220);
            tableLayoutPanelFreeFormula.TabIndex = 5;
            tableLayoutPanelFreeFormula.TabStop = false;
            tableLayoutPanelFreeFormula.ColumnCount = 2;
            tableLayoutPanelFreeFormula.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelFreeFormula.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            tableLayoutPanelFreeFormula.RowCount = 2;
            tableLayoutPanelFreeFormula.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelFreeFormula.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelFreeFormula.Controls.Add(labelFreeFormula, 0, 0);
            labelFreeFormula.AutoSize = true;
            labelFreeFormula.Dock = System.Windows.Forms.DockStyle.Bottom;
            labelFreeFormula.Name = "labelFreeFormula";
            labelFreeFormula.Text = "Rechenansatz";
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.Margin = new System.Windows.Forms.Padding(0);
            splitContainer.Location = new System.Drawing.Point(4, 19);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(textBoxFormulaContent);
            splitContainer.Panel2.Controls.Add(tableLayoutPanelVariable);
            splitContainer.Panel2MinSize = 120;
            splitContainer.Size = new System.Drawing.Size(445, 198);
            splitContainer.SplitterDistance = 320;
            splitContainer.TabIndex = 9;
            // 
            // textBoxFormulaContent
            // 
            textBoxFormulaContent.DelayedTextChangedTimeout = 3000;
            textBoxFormulaContent.Dock = System.Windows.Forms.DockStyle.Fill;
            textBoxFormulaContent.InputMask = TextBoxInputMask.None;
            textBoxFormulaContent.Location = new System.Drawing.Point(0, 0);
            textBoxFormulaContent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
            textBoxFormulaContent.Multiline = true;
            textBoxFormulaContent.Name = "textBoxFormulaContent";
            textBoxFormulaContent.Size = new System.Drawing.Size(320, 198);
            textBoxFormulaContent.TabIndex = 4;
            textBoxFormulaContent.TextChanged += textBoxFormulaContent_TextChanged;
            // 
            // tableLayoutPanelVariable
            // 
            tableLayoutPanelVariable.ColumnCount = 1;
            tableLayoutPanelVariable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelVariable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelVariable.Controls.Add(labelVariable, 0, 0);
            tableLayoutPanelVariable.Controls.Add(listBoxVariable, 0, 1);
            tableLayoutPanelVariable.Controls.Add(textBoxVariableWert, 0, 2);
            tableLayoutPanelVariable.Controls.Add(buttonVariableHinzufuegen, 0, 3);
            tableLayoutPanelVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelVariable.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelVariable.Name = "tableLayoutPanelVariable";
            tableLayoutPanelVariable.RowCount = 4;
            tableLayoutPanelVariable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelVariable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelVariable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelVariable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelVariable.Size = new System.Drawing.Size(121, 198);
            tableLayoutPanelVariable.TabIndex = 8;
            // 
            // labelVariable
            // 
            labelVariable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            labelVariable.Location = new System.Drawing.Point(0, 0);
            labelVariable.Margin = new System.Windows.Forms.Padding(0);
            labelVariable.Name = "labelVariable";
            labelVariable.Size = new System.Drawing.Size(121, 20);
            labelVariable.TabIndex = 6;
            labelVariable.Text = "Variable";
            labelVariable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listBoxVariable
            // 
            listBoxVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            listBoxVariable.FormattingEnabled = true;
            listBoxVariable.ItemHeight = 15;
            listBoxVariable.Location = new System.Drawing.Point(3, 23);
            listBoxVariable.Name = "listBoxVariable";
            listBoxVariable.Size = new System.Drawing.Size(115, 112);
            listBoxVariable.Sorted = true;
            listBoxVariable.TabIndex = 7;
            listBoxVariable.TabStop = false;
            // 
            // textBoxVariableWert
            // 
            textBoxVariableWert.BackColor = System.Drawing.SystemColors.Window;
            textBoxVariableWert.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxVariableWert.ForeColor = System.Drawing.SystemColors.Desktop;
            textBoxVariableWert.Location = new System.Drawing.Point(3, 142);
            textBoxVariableWert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxVariableWert.Name = "textBoxVariableWert";
            textBoxVariableWert.ReadOnly = true;
            textBoxVariableWert.TabIndex = 10;
            textBoxVariableWert.TabStop = false;
            // 
            // buttonVariableHinzufuegen
            // 
            buttonVariableHinzufuegen.Location = new System.Drawing.Point(3, 171);
            buttonVariableHinzufuegen.Name = "buttonVariableHinzufuegen";
            buttonVariableHinzufuegen.Role = ButtonRole.Positive;
            buttonVariableHinzufuegen.TabIndex = 12;
            buttonVariableHinzufuegen.TabStop = false;
            buttonVariableHinzufuegen.Text = "Variable einfügen";
            buttonVariableHinzufuegen.UseVisualStyleBackColor = true;
            // 
            // buttonUndoFormel
            // 
            buttonUndoFormel.Image = Resources.Arrow_UndoRevertRestore_16xLG_color;
            buttonUndoFormel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonUndoFormel.Margin = new System.Windows.Forms.Padding(3);
            buttonUndoFormel.Name = "buttonUndoFormel";
            buttonUndoFormel.Role = ButtonRole.Normal;
            buttonUndoFormel.TabIndex = 5;
            buttonUndoFormel.TabStop = false;
            buttonUndoFormel.UseVisualStyleBackColor = true;
            buttonUndoFormel.Visible = false;
            buttonUndoFormel.Click += buttonUndoFormel_Click;
            // 
            // textBoxFormulaResult
            // 
            textBoxFormulaResult.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            textBoxFormulaResult.BackColor = System.Drawing.SystemColors.Control;
            textBoxFormulaResult.DecimalDigits = 3;
            textBoxFormulaResult.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
            textBoxFormulaResult.DelayedTextChangedTimeout = 3000;
            textBoxFormulaResult.InputMask = TextBoxInputMask.None;
            textBoxFormulaResult.Location = new System.Drawing.Point(96, 246);
            textBoxFormulaResult.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxFormulaResult.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxFormulaResult.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxFormulaResult.Name = "textBoxFormulaResult";
            textBoxFormulaResult.ReadOnly = true;
            textBoxFormulaResult.Size = new System.Drawing.Size(134, 24);
            textBoxFormulaResult.TabIndex = 3;
            // 
            // checkBoxVariable
            // 
            checkBoxVariable.AutoSize = true;
            checkBoxVariable.Location = new System.Drawing.Point(3, 275);
            checkBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            checkBoxVariable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            checkBoxVariable.Name = "checkBoxVariable";
            checkBoxVariable.Size = new System.Drawing.Size(67, 19);
            checkBoxVariable.TabIndex = 9;
            checkBoxVariable.Text = "Variable";
            checkBoxVariable.UseVisualStyleBackColor = true;
            checkBoxVariable.CheckedChanged += checkBoxVariable_CheckedChanged;
            // 
            // textBoxVariable
            // 
            textBoxVariable.DelayedTextChangedTimeout = 3000;
            textBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            textBoxVariable.Enabled = false;
            textBoxVariable.InputMask = TextBoxInputMask.None;
            textBoxVariable.Location = new System.Drawing.Point(96, 276);
            textBoxVariable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            textBoxVariable.Name = "textBoxVariable";
            textBoxVariable.TabIndex = 2;
            textBoxVariable.UserInputChanged += textBoxVariable_UserInputChanged;
            // 
            // tableLayoutPanelPreis
            // 
            tableLayoutPanelPreis.ColumnCount = 4;
            tableLayoutPanelPreis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanelPreis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanelPreis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tableLayoutPanelPreis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPreis.Controls.Add(textBoxPp, 2, 1);
            tableLayoutPanelPreis.Controls.Add(textBoxEp, 1, 1);
            tableLayoutPanelPreis.Controls.Add(textBoxEinheit, 0, 1);
            tableLayoutPanelPreis.Controls.Add(label1, 0, 0);
            tableLayoutPanelPreis.Controls.Add(label2, 1, 0);
            tableLayoutPanelPreis.Controls.Add(label3, 2, 0);
            tableLayoutPanelPreis.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelPreis.Location = new System.Drawing.Point(233, 226);
            tableLayoutPanelPreis.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelPreis.Name = "tableLayoutPanelPreis";
            tableLayoutPanelPreis.RowCount = 3;
            tableLayoutPanelPreis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            tableLayoutPanelPreis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelPreis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelPreis.Size = new System.Drawing.Size(459, 46);
            tableLayoutPanelPreis.TabIndex = 14;
            // 
            // textBoxPp
            // 
            textBoxPp.BackColor = System.Drawing.SystemColors.Control;
            textBoxPp.DecimalDigits = 2;
            textBoxPp.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxPp.DelayedTextChangedTimeout = 3000;
            textBoxPp.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            textBoxPp.InputMask = TextBoxInputMask.None;
            textBoxPp.Location = new System.Drawing.Point(183, 19);
            textBoxPp.MaximumSize = new System.Drawing.Size(0, 0);
            textBoxPp.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxPp.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxPp.Name = "textBoxPp";
            textBoxPp.ReadOnly = true;
            textBoxPp.TabIndex = 15;
            // 
            // textBoxEp
            // 
            textBoxEp.BackColor = System.Drawing.SystemColors.Control;
            textBoxEp.DecimalDigits = 2;
            textBoxEp.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxEp.DelayedTextChangedTimeout = 3000;
            textBoxEp.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            textBoxEp.InputMask = TextBoxInputMask.None;
            textBoxEp.Location = new System.Drawing.Point(63, 19);
            textBoxEp.MaximumSize = new System.Drawing.Size(0, 0);
            textBoxEp.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxEp.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxEp.Name = "textBoxEp";
            textBoxEp.ReadOnly = true;
            textBoxEp.TabIndex = 13;
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.DelayedTextChangedTimeout = 3000;
            textBoxEinheit.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            textBoxEinheit.InputMask = TextBoxInputMask.None;
            textBoxEinheit.Location = new System.Drawing.Point(3, 19);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.ReadOnly = true;
            textBoxEinheit.TabIndex = 14;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(22, 15);
            label1.TabIndex = 16;
            label1.Text = "EH";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(63, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(73, 15);
            label2.TabIndex = 17;
            label2.Text = "Einheitspreis";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(183, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(80, 15);
            label3.TabIndex = 18;
            label3.Text = "Positionspreis";
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // FormelFreiControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "FormelFreiControl";
            Size = new System.Drawing.Size(692, 302);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelKommentar.ResumeLayout(false);
            tableLayoutPanelKommentar.PerformLayout();
            tableLayoutPanelFreeFormula.ResumeLayout(false);
            tableLayoutPanelFreeFormula.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel1.PerformLayout();
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            tableLayoutPanelVariable.ResumeLayout(false);
            tableLayoutPanelVariable.PerformLayout();
            tableLayoutPanelPreis.ResumeLayout(false);
            tableLayoutPanelPreis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelErgebnis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKommentar;
        private System.Windows.Forms.Label labelKommentar;
        private AbisTextBox textBoxComment;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFreeFormula;
        private System.Windows.Forms.Label labelFreeFormula;
        private AbisMengenTextBox textBoxFormulaResult;
        private System.Windows.Forms.CheckBox checkBoxVariable;
        private AbisTextBox textBoxVariable;
        private AvaErrorProvider avaErrorProvider;
        private AvaButton buttonUndoFormel;
        private AvaButton buttonUndoKommentar;
        private System.Windows.Forms.ListBox listBoxVariable;
        private System.Windows.Forms.Label labelVariable;
        private AbisTextBox textBoxVariableWert;
        private AbisTextBox textBoxFormulaContent;
        private AvaButton buttonVariableHinzufuegen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreis;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVariable;
        private System.Windows.Forms.SplitContainer splitContainer;
        private AbisPriceTextBox textBoxPp;
        private AbisPriceTextBox textBoxEp;
    }
}
