using LanbeVio.UiControls;

namespace AVALibrary.PreisUi;

partial class FormSkonto
{
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        this.textBoxSkontoZahlungsziel = new SydanixTextBox();
        this.labelSkontoText = new System.Windows.Forms.Label();
        this.labelSkontoValue = new System.Windows.Forms.Label();
        this.textBoxSkontoValue = new SydanixPercentTextBox();
        this.textBoxZahlungsziel = new SydanixNumberTextBox();
        this.checkBoxCustomSkontoText = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.buttonOkay = new AvaButton();
        this.buttonCancel = new AvaButton();
        this.comboBoxSkontoReference = new ComboBoxSkontoRef();
        this.labelskontoBezug = new System.Windows.Forms.Label();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // textBoxSkontoZahlungsziel
        // 
        this.tableLayoutPanel.SetColumnSpan(this.textBoxSkontoZahlungsziel, 2);
        this.textBoxSkontoZahlungsziel.DelayedTextChangedTimeout = 3000;
        this.textBoxSkontoZahlungsziel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxSkontoZahlungsziel.InputMask = TextBoxInputMask.None;
        this.textBoxSkontoZahlungsziel.Location = new System.Drawing.Point(120, 63);
        this.textBoxSkontoZahlungsziel.Name = "textBoxSkontoZahlungsziel";
        this.textBoxSkontoZahlungsziel.TabIndex = 9;
        // 
        // labelSkontoText
        // 
        this.labelSkontoText.AutoSize = true;
        this.labelSkontoText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelSkontoText.Location = new System.Drawing.Point(3, 33);
        this.labelSkontoText.Margin = new System.Windows.Forms.Padding(3);
        this.labelSkontoText.Name = "labelSkontoText";
        this.labelSkontoText.Size = new System.Drawing.Size(111, 24);
        this.labelSkontoText.TabIndex = 7;
        this.labelSkontoText.Text = "Zahlungsziel";
        this.labelSkontoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelSkontoValue
        // 
        this.labelSkontoValue.AutoSize = true;
        this.labelSkontoValue.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelSkontoValue.Location = new System.Drawing.Point(3, 3);
        this.labelSkontoValue.Margin = new System.Windows.Forms.Padding(3);
        this.labelSkontoValue.Name = "labelSkontoValue";
        this.labelSkontoValue.Size = new System.Drawing.Size(111, 24);
        this.labelSkontoValue.TabIndex = 6;
        this.labelSkontoValue.Text = "Skonto in %";
        this.labelSkontoValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxSkontoValue
        // 
        this.textBoxSkontoValue.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
        this.textBoxSkontoValue.DecimalDigits = 2;
        this.textBoxSkontoValue.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        this.textBoxSkontoValue.DelayedTextChangedTimeout = 3000;
        this.textBoxSkontoValue.InputMask = TextBoxInputMask.None;
        this.textBoxSkontoValue.Location = new System.Drawing.Point(120, 3);
        this.textBoxSkontoValue.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        this.textBoxSkontoValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxSkontoValue.Name = "textBoxSkontoValue";
        this.textBoxSkontoValue.Size = new System.Drawing.Size(62, 24);
        this.textBoxSkontoValue.TabIndex = 8;
        // 
        // textBoxZahlungsziel
        // 
        this.textBoxZahlungsziel.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
        this.textBoxZahlungsziel.DecimalDigits = 0;
        this.textBoxZahlungsziel.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxZahlungsziel.DelayedTextChangedTimeout = 3000;
        this.textBoxZahlungsziel.InputMask = TextBoxInputMask.None;
        this.textBoxZahlungsziel.Location = new System.Drawing.Point(120, 33);
        this.textBoxZahlungsziel.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxZahlungsziel.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxZahlungsziel.Name = "textBoxZahlungsziel";
        this.textBoxZahlungsziel.Size = new System.Drawing.Size(46, 24);
        this.textBoxZahlungsziel.TabIndex = 10;
        // 
        // checkBoxCustomSkontoText
        // 
        this.checkBoxCustomSkontoText.AutoSize = true;
        this.checkBoxCustomSkontoText.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxCustomSkontoText.Location = new System.Drawing.Point(3, 63);
        this.checkBoxCustomSkontoText.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.checkBoxCustomSkontoText.Name = "checkBoxCustomSkontoText";
        this.checkBoxCustomSkontoText.Size = new System.Drawing.Size(111, 24);
        this.checkBoxCustomSkontoText.TabIndex = 11;
        this.checkBoxCustomSkontoText.Text = "Eigener Text";
        this.checkBoxCustomSkontoText.UseVisualStyleBackColor = true;
        this.checkBoxCustomSkontoText.CheckedChanged += new System.EventHandler(this.checkBoxCustomSkontoText_CheckedChanged);
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 3;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel.Controls.Add(this.textBoxSkontoValue, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.labelSkontoValue, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.labelSkontoText, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.checkBoxCustomSkontoText, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.buttonOkay, 1, 5);
        this.tableLayoutPanel.Controls.Add(this.buttonCancel, 2, 5);
        this.tableLayoutPanel.Controls.Add(this.textBoxZahlungsziel, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.textBoxSkontoZahlungsziel, 1, 2);
        this.tableLayoutPanel.Controls.Add(this.comboBoxSkontoReference, 1, 3);
        this.tableLayoutPanel.Controls.Add(this.labelskontoBezug, 0, 3);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 6;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(490, 170);
        this.tableLayoutPanel.TabIndex = 12;
        // 
        // buttonOkay
        // 
        this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.buttonOkay.Location = new System.Drawing.Point(281, 143);
        this.buttonOkay.Name = "buttonOkay";
        this.buttonOkay.TabIndex = 12;
        this.buttonOkay.Text = "Okay";
        this.buttonOkay.UseVisualStyleBackColor = true;
        this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(387, 143);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 13;
        this.buttonCancel.Text = "Abbrechen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // comboBoxSkontoReference
        // 
        this.comboBoxSkontoReference.BackColor = System.Drawing.SystemColors.Control;
        this.comboBoxSkontoReference.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboBoxSkontoReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxSkontoReference.FormattingEnabled = true;
        this.comboBoxSkontoReference.HideArrowOnReadonly = true;
        this.comboBoxSkontoReference.Location = new System.Drawing.Point(120, 93);
        this.comboBoxSkontoReference.Name = "comboBoxSkontoReference";
        this.comboBoxSkontoReference.ReadOnly = false;
        this.comboBoxSkontoReference.Size = new System.Drawing.Size(261, 23);
        this.comboBoxSkontoReference.TabIndex = 14;
        // 
        // labelskontoBezug
        // 
        this.labelskontoBezug.AutoSize = true;
        this.labelskontoBezug.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelskontoBezug.Location = new System.Drawing.Point(3, 90);
        this.labelskontoBezug.Name = "labelskontoBezug";
        this.labelskontoBezug.Size = new System.Drawing.Size(111, 30);
        this.labelskontoBezug.TabIndex = 15;
        this.labelskontoBezug.Text = "Skonto-Bezug";
        this.labelskontoBezug.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // FormSkonto
        // 
        this.AcceptButton = this.buttonOkay;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(490, 170);
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormSkonto";
        this.Text = "Skonto bearbeiten";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSkonto_FormClosing);
        this.Load += new System.EventHandler(FormSkonto_Load);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private SydanixTextBox textBoxSkontoZahlungsziel;
    private System.Windows.Forms.Label labelSkontoText;
    private System.Windows.Forms.Label labelSkontoValue;
    private SydanixPercentTextBox textBoxSkontoValue;
    private SydanixNumberTextBox textBoxZahlungsziel;
    private System.Windows.Forms.CheckBox checkBoxCustomSkontoText;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private ComboBoxSkontoRef     comboBoxSkontoReference;
    private System.Windows.Forms.Label labelskontoBezug;
}
