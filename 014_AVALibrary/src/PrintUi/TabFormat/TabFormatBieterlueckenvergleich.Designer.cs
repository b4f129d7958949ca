using AVALibrary.PrintUi.TabFormat.Components;

namespace AVALibrary.PrintUi.TabFormat
{
    partial class TabFormatBieterlueckenvergleich
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanelTextFormat = new System.Windows.Forms.TableLayoutPanel();
            checkBoxStichwortGrossbuchstaben = new System.Windows.Forms.CheckBox();
            textBoxZusatzpositionkennzeichen = new LanbeVio.UiControls.SydanixTextBox();
            label1 = new System.Windows.Forms.Label();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxStartseite = new System.Windows.Forms.GroupBox();
            tableLayoutPanelSeitenumbruch2 = new System.Windows.Forms.TableLayoutPanel();
            textBoxStartseite = new LanbeVio.UiControls.SydanixNumberTextBox();
            label2 = new System.Windows.Forms.Label();
            tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            groupBoxFont = new System.Windows.Forms.GroupBox();
            tableLayoutPanelSchriftarten = new System.Windows.Forms.TableLayoutPanel();
            fontControl = new FontControl();
            tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
            numberSeparatorControlMengen = new NumberSeparatorControl();
            tableLayoutPanelTextFormat.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxStartseite.SuspendLayout();
            tableLayoutPanelSeitenumbruch2.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxTextFormat.SuspendLayout();
            groupBoxFont.SuspendLayout();
            tableLayoutPanelSchriftarten.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelTextFormat
            // 
            tableLayoutPanelTextFormat.ColumnCount = 2;
            tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTextFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanelTextFormat.Controls.Add(checkBoxStichwortGrossbuchstaben, 0, 0);
            tableLayoutPanelTextFormat.Controls.Add(textBoxZusatzpositionkennzeichen, 1, 1);
            tableLayoutPanelTextFormat.Controls.Add(label1, 0, 1);
            tableLayoutPanelTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTextFormat.Location = new System.Drawing.Point(4, 268);
            tableLayoutPanelTextFormat.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            tableLayoutPanelTextFormat.RowCount = 2;
            tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanelTextFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelTextFormat.Size = new System.Drawing.Size(225, 183);
            tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            checkBoxStichwortGrossbuchstaben.AutoSize = true;
            checkBoxStichwortGrossbuchstaben.Checked = true;
            checkBoxStichwortGrossbuchstaben.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
            checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(4, 3);
            checkBoxStichwortGrossbuchstaben.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            checkBoxStichwortGrossbuchstaben.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(180, 18);
            checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            textBoxZusatzpositionkennzeichen.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxZusatzpositionkennzeichen.ReadOnly = false;
            textBoxZusatzpositionkennzeichen.TabStop = true;
            textBoxZusatzpositionkennzeichen.Location = new System.Drawing.Point(201, 27);
            textBoxZusatzpositionkennzeichen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxZusatzpositionkennzeichen.MaxLength = 1;
            textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            textBoxZusatzpositionkennzeichen.TabIndex = 15;
            textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.ControlText;
            label1.Location = new System.Drawing.Point(4, 30);
            label1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(150, 15);
            label1.TabIndex = 16;
            label1.Text = "Zusatzpositionkennzeichen";
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
            tableLayoutPanelMain.TabIndex = 31;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxStartseite, 0, 0);
            tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(245, 3);
            tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 2;
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 348F));
            tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 454);
            tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // groupBoxStartseite
            // 
            groupBoxStartseite.Controls.Add(tableLayoutPanelSeitenumbruch2);
            groupBoxStartseite.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxStartseite.Location = new System.Drawing.Point(0, 0);
            groupBoxStartseite.Margin = new System.Windows.Forms.Padding(0);
            groupBoxStartseite.Name = "groupBoxStartseite";
            groupBoxStartseite.Padding = new System.Windows.Forms.Padding(0);
            groupBoxStartseite.Size = new System.Drawing.Size(233, 55);
            groupBoxStartseite.TabIndex = 25;
            groupBoxStartseite.TabStop = false;
            // 
            // tableLayoutPanelSeitenumbruch2
            // 
            tableLayoutPanelSeitenumbruch2.ColumnCount = 2;
            tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            tableLayoutPanelSeitenumbruch2.Controls.Add(textBoxStartseite, 1, 0);
            tableLayoutPanelSeitenumbruch2.Controls.Add(label2, 0, 0);
            tableLayoutPanelSeitenumbruch2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSeitenumbruch2.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelSeitenumbruch2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelSeitenumbruch2.Name = "tableLayoutPanelSeitenumbruch2";
            tableLayoutPanelSeitenumbruch2.RowCount = 1;
            tableLayoutPanelSeitenumbruch2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanelSeitenumbruch2.Size = new System.Drawing.Size(233, 39);
            tableLayoutPanelSeitenumbruch2.TabIndex = 1;
            // 
            // textBoxStartseite
            // 
            textBoxStartseite.BackColor = System.Drawing.Color.FromArgb(230, 240, 255);
            textBoxStartseite.DecimalDigits = 0;
            textBoxStartseite.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.DelayedTextChangedTimeout = 3000;
            textBoxStartseite.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxStartseite.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxStartseite.Location = new System.Drawing.Point(190, 3);
            textBoxStartseite.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            textBoxStartseite.MaxLength = 5;
            textBoxStartseite.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxStartseite.Name = "textBoxStartseite";
            textBoxStartseite.TabIndex = 17;
            textBoxStartseite.TextChanged += textBoxStartseite_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.SystemColors.ControlText;
            label2.Location = new System.Drawing.Point(4, 6);
            label2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 15);
            label2.TabIndex = 18;
            label2.Text = "Startseite";
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(tableLayoutPanelTextFormat, 0, 1);
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 2;
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 265F));
            tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new System.Drawing.Size(233, 454);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxTextFormat
            // 
            groupBoxTextFormat.Controls.Add(groupBoxFont);
            groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
            groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
            groupBoxTextFormat.Name = "groupBoxTextFormat";
            groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            groupBoxTextFormat.Size = new System.Drawing.Size(233, 265);
            groupBoxTextFormat.TabIndex = 23;
            groupBoxTextFormat.TabStop = false;
            groupBoxTextFormat.Text = "Textformatierung";
            // 
            // groupBoxFont
            // 
            groupBoxFont.Controls.Add(tableLayoutPanelSchriftarten);
            groupBoxFont.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxFont.Location = new System.Drawing.Point(0, 16);
            groupBoxFont.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            groupBoxFont.Name = "groupBoxFont";
            groupBoxFont.Padding = new System.Windows.Forms.Padding(0);
            groupBoxFont.Size = new System.Drawing.Size(233, 249);
            groupBoxFont.TabIndex = 28;
            groupBoxFont.TabStop = false;
            groupBoxFont.Text = "Schriftarten";
            // 
            // tableLayoutPanelSchriftarten
            // 
            tableLayoutPanelSchriftarten.ColumnCount = 1;
            tableLayoutPanelSchriftarten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.Controls.Add(fontControl, 0, 0);
            tableLayoutPanelSchriftarten.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSchriftarten.Location = new System.Drawing.Point(0, 16);
            tableLayoutPanelSchriftarten.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            tableLayoutPanelSchriftarten.Name = "tableLayoutPanelSchriftarten";
            tableLayoutPanelSchriftarten.RowCount = 1;
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanelSchriftarten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            tableLayoutPanelSchriftarten.Size = new System.Drawing.Size(233, 233);
            tableLayoutPanelSchriftarten.TabIndex = 0;
            // 
            // fontControl
            // 
            fontControl.Location = new System.Drawing.Point(5, 3);
            fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            fontControl.Name = "fontControl";
            fontControl.Size = new System.Drawing.Size(223, 222);
            fontControl.TabIndex = 0;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControlMengen, 0, 0);
            tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new System.Drawing.Point(486, 3);
            tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 2;
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Size = new System.Drawing.Size(234, 454);
            tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // numberSeparatorControlMengen
            // 
            numberSeparatorControlMengen.Dock = System.Windows.Forms.DockStyle.Fill;
            numberSeparatorControlMengen.Location = new System.Drawing.Point(0, 0);
            numberSeparatorControlMengen.Margin = new System.Windows.Forms.Padding(0);
            numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            numberSeparatorControlMengen.Size = new System.Drawing.Size(234, 81);
            numberSeparatorControlMengen.TabIndex = 0;
            // 
            // TabFormatBieterlueckenvergleich
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            Name = "TabFormatBieterlueckenvergleich";
            Size = new System.Drawing.Size(724, 460);
            tableLayoutPanelTextFormat.ResumeLayout(false);
            tableLayoutPanelTextFormat.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBoxStartseite.ResumeLayout(false);
            tableLayoutPanelSeitenumbruch2.ResumeLayout(false);
            tableLayoutPanelSeitenumbruch2.PerformLayout();
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxTextFormat.ResumeLayout(false);
            groupBoxFont.ResumeLayout(false);
            tableLayoutPanelSchriftarten.ResumeLayout(false);
            tableLayoutPanelRightCol.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextFormat;
        private System.Windows.Forms.CheckBox checkBoxStichwortGrossbuchstaben;
        private LanbeVio.UiControls.SydanixTextBox textBoxZusatzpositionkennzeichen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol;
        private System.Windows.Forms.GroupBox groupBoxStartseite;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSeitenumbruch2;
        private LanbeVio.UiControls.SydanixNumberTextBox textBoxStartseite;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.GroupBox groupBoxTextFormat;
        private System.Windows.Forms.GroupBox groupBoxFont;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSchriftarten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol;
        private NumberSeparatorControl numberSeparatorControlMengen;
        private FontControl fontControl;
    }
}
