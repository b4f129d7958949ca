namespace AVAAbrechnung.AmBl;

partial class MblControlAbreZwischensumme
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        checkBoxVariable = new System.Windows.Forms.CheckBox();
        label1 = new System.Windows.Forms.Label();
        labelErgebnis = new System.Windows.Forms.Label();
        textBoxFormulaResult = new LanbeVio.UiControls.SydanixMengenTextBox();
        textBoxVariable = new LanbeVio.UiControls.SydanixTextBox();
        textBoxTitle = new LanbeVio.UiControls.SydanixTextBox();
        avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 4;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
        tableLayoutPanel1.Controls.Add(checkBoxVariable, 0, 2);
        tableLayoutPanel1.Controls.Add(label1, 0, 0);
        tableLayoutPanel1.Controls.Add(labelErgebnis, 0, 1);
        tableLayoutPanel1.Controls.Add(textBoxFormulaResult, 1, 1);
        tableLayoutPanel1.Controls.Add(textBoxVariable, 1, 2);
        tableLayoutPanel1.Controls.Add(textBoxTitle, 1, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.Size = new System.Drawing.Size(527, 302);
        tableLayoutPanel1.TabIndex = 11;
        // 
        // checkBoxVariable
        // 
        checkBoxVariable.AutoSize = true;
        checkBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left;
        checkBoxVariable.Location = new System.Drawing.Point(4, 65);
        checkBoxVariable.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        checkBoxVariable.Name = "checkBoxVariable";
        checkBoxVariable.Size = new System.Drawing.Size(85, 25);
        checkBoxVariable.TabIndex = 16;
        checkBoxVariable.Text = "Variable";
        checkBoxVariable.UseVisualStyleBackColor = true;
        checkBoxVariable.CheckedChanged += checkBoxVariable_CheckedChanged;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = System.Windows.Forms.DockStyle.Fill;
        label1.Location = new System.Drawing.Point(4, 0);
        label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(85, 31);
        label1.TabIndex = 8;
        label1.Text = "Bezeichnung";
        label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelErgebnis
        // 
        labelErgebnis.AutoSize = true;
        labelErgebnis.Dock = System.Windows.Forms.DockStyle.Fill;
        labelErgebnis.Location = new System.Drawing.Point(4, 31);
        labelErgebnis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        labelErgebnis.Name = "labelErgebnis";
        labelErgebnis.Size = new System.Drawing.Size(85, 31);
        labelErgebnis.TabIndex = 14;
        labelErgebnis.Text = "Ergebnis";
        labelErgebnis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxFormulaResult
        // 
        textBoxFormulaResult.DecimalDigits = 3;
        textBoxFormulaResult.DecimalValue = new decimal(new int[] { 0, 0, 0, 196608 });
        textBoxFormulaResult.DelayedTextChangedTimeout = 3000;
        textBoxFormulaResult.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxFormulaResult.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxFormulaResult.Location = new System.Drawing.Point(97, 34);
        textBoxFormulaResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxFormulaResult.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxFormulaResult.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxFormulaResult.Name = "textBoxFormulaResult";
        textBoxFormulaResult.ReadOnly = true;
        textBoxFormulaResult.TabIndex = 15;
        // 
        // textBoxVariable
        // 
        textBoxVariable.DelayedTextChangedTimeout = 3000;
        textBoxVariable.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxVariable.Enabled = false;
        textBoxVariable.InputMask = LanbeVio.UiControls.TextBoxInputMask.VariableName;
        textBoxVariable.Location = new System.Drawing.Point(97, 65);
        textBoxVariable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxVariable.Name = "textBoxVariable";
        textBoxVariable.TabIndex = 17;
        textBoxVariable.UserInputChanged += textBoxVariable_UserInputChanged;
        // 
        // textBoxTitle
        // 
        tableLayoutPanel1.SetColumnSpan(textBoxTitle, 3);
        textBoxTitle.DelayedTextChangedTimeout = 3000;
        textBoxTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxTitle.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        textBoxTitle.Location = new System.Drawing.Point(97, 3);
        textBoxTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxTitle.Name = "textBoxTitle";
        textBoxTitle.TabIndex = 18;
        // 
        // avaErrorProvider
        // 
        avaErrorProvider.ContainerControl = this;
        // 
        // MblControlAbreZwischensumme
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        Name = "MblControlAbreZwischensumme";
        Size = new System.Drawing.Size(527, 302);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelErgebnis;
    private LanbeVio.UiControls.SydanixMengenTextBox textBoxFormulaResult;
    private System.Windows.Forms.CheckBox checkBoxVariable;
    private LanbeVio.UiControls.SydanixTextBox textBoxVariable;
    private LanbeVio.UiControls.SydanixTextBox textBoxTitle;
    private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
}
