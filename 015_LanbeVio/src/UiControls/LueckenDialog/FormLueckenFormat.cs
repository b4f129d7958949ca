/*
 * Shows a dialog for choosing bold, italic, underline, a background color and a placeholder text,
 * with a live preview of the result. Callers set the public properties before showing the form and
 * read them back afterwards; each property reads or writes its control directly, so the form keeps
 * no separate copy of the values. Checkbox changes, color changes, leaving the text box and the
 * form's Load event all call UpdateSampleText, which rebuilds the preview label. The OK and Cancel
 * buttons carry DialogResult values for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls.LueckenDialog {
    public class FormLueckenFormat : AvaForm {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxFormatting;
        private CheckBox checkBoxUnderline;
        private CheckBox checkBoxItalic;
        private CheckBox checkBoxBold;
        private AvaButton btnCancel;
        private AvaButton btnOK;
        private Label label3;
        private AvaColorPickerControl backColorEdit;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxSampleText;
        private Label lblSampleText;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox groupBoxReplacer;
        private Label labelReplacer;
        private SydanixNumberTextBox textBoxReplacer;

        public FormLueckenFormat(DataControl dc) : base(dc, null, false) {
            InitializeComponent();
        }

        private void CheckBox_CheckChanged(object sender, EventArgs e) {
            UpdateSampleText();
        }

        private void backColorEdit_ColorChanged(object sender, EventArgs e) {
            UpdateSampleText();
        }

        /// <summary>
        /// The preview follows typed text only when focus leaves the box, not on each keystroke.
        /// </summary>
        private void textBoxReplacer_Leave(object sender, EventArgs e) {
            UpdateSampleText();
        }

        /// <summary>
        /// Setting LReplacer before the form is shown does not fire Leave, so this refresh makes a
        /// preset text appear in the preview.
        /// </summary>
        private void AvaLueckenDialog_Load(object sender, EventArgs e) {
            UpdateSampleText();
        }

        public String LReplacer {
            get { return textBoxReplacer.Text; }
            set { textBoxReplacer.Text = value; }
        }

        public Boolean DisplayBold {
            get { return checkBoxBold.Checked; }
            set { checkBoxBold.Checked = value; }
        }

        public Boolean DisplayItalic {
            get { return checkBoxItalic.Checked; }
            set { checkBoxItalic.Checked = value; }
        }

        public Boolean DisplayUnderline {
            get { return checkBoxUnderline.Checked; }
            set { checkBoxUnderline.Checked = value; }
        }

        public Color DisplayBackColor {
            get { return backColorEdit.Color; }
            set { backColorEdit.Color = value; }
        }

        /// <summary>
        /// Combines the checked styles with bitwise OR, so bold plus underline gives
        /// Bold|Underline, and none checked leaves Regular.
        /// </summary>
        private void UpdateSampleText() {
            var LStyle = FontStyle.Regular;

            if (checkBoxBold.Checked) {
                LStyle = LStyle | FontStyle.Bold;
            }

            if (checkBoxItalic.Checked) {
                LStyle = LStyle | FontStyle.Italic;
            }

            if (checkBoxUnderline.Checked) {
                LStyle = LStyle | FontStyle.Underline;
            }

            // Always uses Arial 10, replacing the label's designer font.
            lblSampleText.Font = new Font("Arial", 10, LStyle);
            lblSampleText.BackColor = this.DisplayBackColor;
            // A null or empty placeholder falls back to a fixed sample string, so the preview is
            // never blank.
            if (String.IsNullOrEmpty(textBoxReplacer.Text)) {
                lblSampleText.Text = "AaBbCcXxYyZz";
            } else {
                lblSampleText.Text = textBoxReplacer.Text;
            }
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxFormatting = new GroupBox();
            this.checkBoxUnderline = new CheckBox();
            this.checkBoxItalic = new CheckBox();
            this.checkBoxBold = new CheckBox();
            this.btnCancel = new AvaButton();
            this.btnOK = new AvaButton();
            this.label3 = new Label();
            this.backColorEdit = new AvaColorPickerControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBoxSampleText = new GroupBox();
            this.lblSampleText = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.groupBoxReplacer = new GroupBox();
            this.labelReplacer = new Label();
            this.textBoxReplacer = new SydanixNumberTextBox();
            this.groupBoxFormatting.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxSampleText.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxReplacer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFormatting
            // 
            this.groupBoxFormatting.Controls.Add(this.checkBoxUnderline);
            this.groupBoxFormatting.Controls.Add(this.checkBoxItalic);
            this.groupBoxFormatting.Controls.Add(this.checkBoxBold);
            this.groupBoxFormatting.Location = new System.Drawing.Point(4, 55);
            this.groupBoxFormatting.Margin = new Padding(3);
            this.groupBoxFormatting.Name = "groupBoxFormatting";
            this.groupBoxFormatting.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxFormatting.Size = new System.Drawing.Size(109, 166);
            this.groupBoxFormatting.TabIndex = 18;
            this.groupBoxFormatting.TabStop = false;
            this.groupBoxFormatting.Text = "Formatierung";
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.AutoSize = true;
            this.checkBoxUnderline.Location = new System.Drawing.Point(8, 88);
            this.checkBoxUnderline.Margin = new Padding(3);
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.Size = new System.Drawing.Size(97, 19);
            this.checkBoxUnderline.TabIndex = 2;
            this.checkBoxUnderline.Text = "Unterstrichen";
            this.checkBoxUnderline.UseVisualStyleBackColor = true;
            this.checkBoxUnderline.CheckedChanged += CheckBox_CheckChanged;

            // 
            // checkBoxItalic
            // 
            this.checkBoxItalic.AutoSize = true;
            this.checkBoxItalic.Location = new System.Drawing.Point(8, 61);
            this.checkBoxItalic.Margin = new Padding(3);
            this.checkBoxItalic.Name = "checkBoxItalic";
            this.checkBoxItalic.Size = new System.Drawing.Size(58, 19);
            this.checkBoxItalic.TabIndex = 1;
            this.checkBoxItalic.Text = "Kursiv";
            this.checkBoxItalic.UseVisualStyleBackColor = true;
            this.checkBoxItalic.CheckedChanged += CheckBox_CheckChanged;
            // 
            // checkBoxBold
            // 
            this.checkBoxBold.AutoSize = true;
            this.checkBoxBold.Location = new System.Drawing.Point(8, 33);
            this.checkBoxBold.Margin = new Padding(3);
            this.checkBoxBold.Name = "checkBoxBold";
            this.checkBoxBold.Size = new System.Drawing.Size(46, 19);
            this.checkBoxBold.TabIndex = 0;
            this.checkBoxBold.Text = "Fett";
            this.checkBoxBold.UseVisualStyleBackColor = true;
            this.checkBoxBold.CheckedChanged += CheckBox_CheckChanged;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(120, 3);
            this.btnCancel.Margin = new Padding(3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 10;

            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(4, 3);
            this.btnOK.Margin = new Padding(3);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "Okay";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 6);
            this.label3.Margin = new Padding(4, 6, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Farbe";
            // 
            // backColorEdit
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.backColorEdit, 2);
            this.backColorEdit.Dock = DockStyle.Fill;
            this.backColorEdit.Color = System.Drawing.Color.Transparent;
            this.backColorEdit.Location = new System.Drawing.Point(4, 24);
            this.backColorEdit.Margin = new Padding(3);
            this.backColorEdit.Name = "backColorEdit";
            this.backColorEdit.Size = new System.Drawing.Size(440, 20);
            this.backColorEdit.TabIndex = 12;
            this.backColorEdit.ColorChanged += backColorEdit_ColorChanged;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxSampleText, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.backColorEdit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxFormatting, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxReplacer, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 173F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(448, 417);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // groupBoxSampleText
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxSampleText, 3);
            this.groupBoxSampleText.Controls.Add(this.lblSampleText);
            this.groupBoxSampleText.Dock = DockStyle.Fill;
            this.groupBoxSampleText.Location = new System.Drawing.Point(4, 228);
            this.groupBoxSampleText.Margin = new Padding(3);
            this.groupBoxSampleText.Name = "groupBoxSampleText";
            this.groupBoxSampleText.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxSampleText.Size = new System.Drawing.Size(440, 140);
            this.groupBoxSampleText.TabIndex = 19;
            this.groupBoxSampleText.TabStop = false;
            this.groupBoxSampleText.Text = "Beispieltext";
            // 
            // lblSampleText
            // 
            this.lblSampleText.Dock = DockStyle.Fill;
            this.lblSampleText.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleText.Location = new System.Drawing.Point(4, 19);
            this.lblSampleText.Margin = new Padding(4, 0, 4, 0);
            this.lblSampleText.Name = "lblSampleText";
            this.lblSampleText.Size = new System.Drawing.Size(432, 118);
            this.lblSampleText.TabIndex = 0;
            this.lblSampleText.Text = "AaBbCcXxYyZz";
            this.lblSampleText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(211, 374);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(233, 39);
            this.tableLayoutPanel2.TabIndex = 20;
            // 
            // groupBoxReplacer
            // 
            this.groupBoxReplacer.Controls.Add(this.labelReplacer);
            this.groupBoxReplacer.Controls.Add(this.textBoxReplacer);
            this.groupBoxReplacer.Location = new System.Drawing.Point(121, 55);
            this.groupBoxReplacer.Margin = new Padding(3);
            this.groupBoxReplacer.Name = "groupBoxReplacer";
            this.groupBoxReplacer.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxReplacer.Size = new System.Drawing.Size(323, 81);
            this.groupBoxReplacer.TabIndex = 21;
            this.groupBoxReplacer.TabStop = false;
            this.groupBoxReplacer.Text = "Lücken Platzhalter";
            // 
            // labelReplacer
            // 
            this.labelReplacer.AutoSize = true;
            this.labelReplacer.Location = new System.Drawing.Point(18, 35);
            this.labelReplacer.Margin = new Padding(4, 0, 4, 0);
            this.labelReplacer.Name = "labelReplacer";
            this.labelReplacer.Size = new System.Drawing.Size(28, 15);
            this.labelReplacer.TabIndex = 1;
            this.labelReplacer.Text = "Text";
            // 
            // textBoxReplacer
            // 
            this.textBoxReplacer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.textBoxReplacer.DecimalDigits = 0;
            this.textBoxReplacer.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxReplacer.DelayedTextChangedTimeout = 3000;
            this.textBoxReplacer.InputMask = TextBoxInputMask.None;
            this.textBoxReplacer.Location = new System.Drawing.Point(91, 31);
            this.textBoxReplacer.Margin = new Padding(3);
            this.textBoxReplacer.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxReplacer.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textBoxReplacer.Name = "textBoxReplacer";
            this.textBoxReplacer.Size = new System.Drawing.Size(170, 24);
            this.textBoxReplacer.TabIndex = 0;
            this.textBoxReplacer.Leave += textBoxReplacer_Leave;
            // 
            // FormLueckenFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 417);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(347, 340);
            this.Name = "FormLueckenFormat";
            this.Text = "Font";
            this.Load += AvaLueckenDialog_Load;
            this.groupBoxFormatting.ResumeLayout(false);
            this.groupBoxFormatting.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxSampleText.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBoxReplacer.ResumeLayout(false);
            this.groupBoxReplacer.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
