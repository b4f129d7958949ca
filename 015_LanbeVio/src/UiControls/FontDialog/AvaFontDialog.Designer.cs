using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeVio.UiControls.FontDialog
{
    partial class AvaFontDialog
    {
        private IContainer components = null;
        private Label label1;
        private FontList lstFont;
        private Label label2;
        private ListBox lstSize;
        private SydanixNumberTextBox txtSize;
        private GroupBox groupBoxSampleText;
        private Label lblSampleText;
        private AvaColorPickerControl colorEdit;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelSpacingBeforeText;
        private GroupBox groupBoxFormatting;
        private CheckBox checkBoxUnderline;
        private CheckBox checkBoxItalic;
        private CheckBox checkBoxBold;
        private NumericUpDown numericUpDownBeforeText;
        private NumericUpDown numericUpDownParagraph;
        private NumericUpDown numericUpDownList;
        private NumericUpDown numericUpDownTable;
        private GroupBox groupBoxLineSpacing;
        private TableLayoutPanel tableLayoutPanelLineSpacing;
        private Label labelPargraphSpacing;
        private Label labelSpacingListentry;
        private Label labelSpacingTableRows;
        private Label labelSpacingAfterText;
        private NumericUpDown numericUpDownAfterText;
        private AvaButton btnCancel;
        private AvaButton btnOK;
        private CheckBox checkBoxStrikeout;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            lstSize = new ListBox();
            txtSize = new SydanixNumberTextBox();
            groupBoxSampleText = new GroupBox();
            lblSampleText = new Label();
            lstFont = new FontList();
            colorEdit = new AvaColorPickerControl();
            label3 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnCancel = new AvaButton();
            btnOK = new AvaButton();
            groupBoxLineSpacing = new GroupBox();
            tableLayoutPanelLineSpacing = new TableLayoutPanel();
            labelSpacingBeforeText = new Label();
            numericUpDownBeforeText = new NumericUpDown();
            labelPargraphSpacing = new Label();
            numericUpDownParagraph = new NumericUpDown();
            labelSpacingListentry = new Label();
            numericUpDownList = new NumericUpDown();
            numericUpDownTable = new NumericUpDown();
            labelSpacingTableRows = new Label();
            labelSpacingAfterText = new Label();
            numericUpDownAfterText = new NumericUpDown();
            groupBoxFormatting = new GroupBox();
            checkBoxStrikeout = new CheckBox();
            checkBoxUnderline = new CheckBox();
            checkBoxItalic = new CheckBox();
            checkBoxBold = new CheckBox();
            groupBoxSampleText.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBoxLineSpacing.SuspendLayout();
            tableLayoutPanelLineSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownBeforeText).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownParagraph).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAfterText).BeginInit();
            groupBoxFormatting.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(4, 6);
            label1.Margin = new Padding(4, 6, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(55, 15);
            label1.TabIndex = 0;
            label1.Text = "Schriftart";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(334, 6);
            label2.Margin = new Padding(4, 6, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(75, 15);
            label2.TabIndex = 3;
            label2.Text = "Schriftgröße [pt]";
            // 
            // lstSize
            // 
            lstSize.BorderStyle = BorderStyle.FixedSingle;
            lstSize.Dock = DockStyle.Fill;
            lstSize.FormattingEnabled = true;
            lstSize.ItemHeight = 15;
            lstSize.Items.AddRange(new object[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36" });
            lstSize.Location = new Point(334, 54);
            lstSize.Margin = new Padding(3);
            lstSize.Name = "lstSize";
            lstSize.Size = new Size(92, 194);
            lstSize.TabIndex = 4;
            lstSize.SelectedIndexChanged += lstSize_SelectedIndexChanged;
            // 
            // txtSize
            // 
            txtSize.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtSize.Location = new Point(334, 24);
            txtSize.Margin = new Padding(3);
            txtSize.Name = "txtSize";
            txtSize.TabIndex = 5;
            txtSize.TextChanged += txtSize_TextChanged;
            txtSize.KeyDown += txtSize_KeyDown;
            txtSize.Leave += txtSize_Leave;
            // 
            // groupBoxSampleText
            // 
            tableLayoutPanel1.SetColumnSpan(groupBoxSampleText, 4);
            groupBoxSampleText.Controls.Add(lblSampleText);
            groupBoxSampleText.Dock = DockStyle.Fill;
            groupBoxSampleText.Location = new Point(334, 305);
            groupBoxSampleText.Margin = new Padding(3);
            groupBoxSampleText.Name = "groupBoxSampleText";
            groupBoxSampleText.Padding = new Padding(4, 3, 4, 3);
            groupBoxSampleText.Size = new Size(548, 194);
            groupBoxSampleText.TabIndex = 9;
            groupBoxSampleText.TabStop = false;
            groupBoxSampleText.Text = "Beispieltext";
            // 
            // lblSampleText
            // 
            lblSampleText.Dock = DockStyle.Fill;
            lblSampleText.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSampleText.Location = new Point(4, 19);
            lblSampleText.Margin = new Padding(3, 0, 3, 0);
            lblSampleText.Name = "lblSampleText";
            lblSampleText.Size = new Size(540, 172);
            lblSampleText.TabIndex = 0;
            lblSampleText.Text = "AaBbCcXxYyZz";
            lblSampleText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lstFont
            // 
            lstFont.Dock = DockStyle.Fill;
            lstFont.Location = new Point(5, 24);
            lstFont.Margin = new Padding(5, 3, 5, 3);
            lstFont.Name = "lstFont";
            tableLayoutPanel1.SetRowSpan(lstFont, 5);
            lstFont.SelectedFontFamily = null;
            lstFont.Size = new Size(320, 475);
            lstFont.TabIndex = 1;
            // 
            // colorEdit
            // 
            tableLayoutPanel1.SetColumnSpan(colorEdit, 2);
            colorEdit.Dock = DockStyle.Fill;
            colorEdit.Location = new Point(334, 275);
            colorEdit.Margin = new Padding(3);
            colorEdit.Name = "colorEdit";
            colorEdit.Size = new Size(422, 20);
            colorEdit.TabIndex = 12;
            colorEdit.ColorChanged += colorEdit_EditValueChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(334, 257);
            label3.Margin = new Padding(4, 6, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(36, 15);
            label3.TabIndex = 13;
            label3.Text = "Farbe";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(colorEdit, 1, 4);
            tableLayoutPanel1.Controls.Add(label3, 1, 3);
            tableLayoutPanel1.Controls.Add(groupBoxSampleText, 1, 5);
            tableLayoutPanel1.Controls.Add(lstFont, 0, 1);
            tableLayoutPanel1.Controls.Add(label2, 1, 0);
            tableLayoutPanel1.Controls.Add(txtSize, 1, 1);
            tableLayoutPanel1.Controls.Add(lstSize, 1, 2);
            tableLayoutPanel1.Controls.Add(btnCancel, 4, 6);
            tableLayoutPanel1.Controls.Add(btnOK, 2, 6);
            tableLayoutPanel1.Controls.Add(groupBoxLineSpacing, 2, 1);
            tableLayoutPanel1.Controls.Add(groupBoxFormatting, 3, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(886, 533);
            tableLayoutPanel1.TabIndex = 14;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(783, 505);
            btnCancel.Name = "btnCancel";
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Abbrechen";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(btnOK, 2);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(677, 505);
            btnOK.Name = "btnOK";
            btnOK.TabIndex = 11;
            btnOK.Text = "Okay";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // groupBoxLineSpacing
            // 
            groupBoxLineSpacing.Controls.Add(tableLayoutPanelLineSpacing);
            groupBoxLineSpacing.Dock = DockStyle.Fill;
            groupBoxLineSpacing.Location = new Point(434, 24);
            groupBoxLineSpacing.Margin = new Padding(3);
            groupBoxLineSpacing.Name = "groupBoxLineSpacing";
            groupBoxLineSpacing.Padding = new Padding(4, 3, 4, 3);
            tableLayoutPanel1.SetRowSpan(groupBoxLineSpacing, 2);
            groupBoxLineSpacing.Size = new Size(322, 224);
            groupBoxLineSpacing.TabIndex = 25;
            groupBoxLineSpacing.TabStop = false;
            groupBoxLineSpacing.Text = "Vertikale Zeilenabstände [pt]";
            // 
            // tableLayoutPanelLineSpacing
            // 
            tableLayoutPanelLineSpacing.ColumnCount = 2;
            tableLayoutPanelLineSpacing.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tableLayoutPanelLineSpacing.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLineSpacing.Controls.Add(labelSpacingBeforeText, 0, 0);
            tableLayoutPanelLineSpacing.Controls.Add(numericUpDownBeforeText, 1, 0);
            tableLayoutPanelLineSpacing.Controls.Add(labelPargraphSpacing, 0, 2);
            tableLayoutPanelLineSpacing.Controls.Add(numericUpDownParagraph, 1, 2);
            tableLayoutPanelLineSpacing.Controls.Add(labelSpacingListentry, 0, 3);
            tableLayoutPanelLineSpacing.Controls.Add(numericUpDownList, 1, 3);
            tableLayoutPanelLineSpacing.Controls.Add(numericUpDownTable, 1, 4);
            tableLayoutPanelLineSpacing.Controls.Add(labelSpacingTableRows, 0, 4);
            tableLayoutPanelLineSpacing.Controls.Add(labelSpacingAfterText, 0, 1);
            tableLayoutPanelLineSpacing.Controls.Add(numericUpDownAfterText, 1, 1);
            tableLayoutPanelLineSpacing.Dock = DockStyle.Fill;
            tableLayoutPanelLineSpacing.Location = new Point(4, 19);
            tableLayoutPanelLineSpacing.Margin = new Padding(0);
            tableLayoutPanelLineSpacing.Name = "tableLayoutPanelLineSpacing";
            tableLayoutPanelLineSpacing.RowCount = 6;
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLineSpacing.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLineSpacing.Size = new Size(314, 202);
            tableLayoutPanelLineSpacing.TabIndex = 0;
            // 
            // labelSpacingBeforeText
            // 
            labelSpacingBeforeText.AutoSize = true;
            labelSpacingBeforeText.Dock = DockStyle.Fill;
            labelSpacingBeforeText.Location = new Point(4, 3);
            labelSpacingBeforeText.Margin = new Padding(3);
            labelSpacingBeforeText.Name = "labelSpacingBeforeText";
            labelSpacingBeforeText.Size = new Size(97, 20);
            labelSpacingBeforeText.TabIndex = 15;
            labelSpacingBeforeText.Text = "vor Text";
            labelSpacingBeforeText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownBeforeText
            // 
            numericUpDownBeforeText.DecimalPlaces = 1;
            numericUpDownBeforeText.Dock = DockStyle.Fill;
            numericUpDownBeforeText.Location = new Point(109, 3);
            numericUpDownBeforeText.Margin = new Padding(3);
            numericUpDownBeforeText.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            numericUpDownBeforeText.Name = "numericUpDownBeforeText";
            numericUpDownBeforeText.Size = new Size(201, 20);
            numericUpDownBeforeText.TabIndex = 18;
            // 
            // labelPargraphSpacing
            // 
            labelPargraphSpacing.AutoSize = true;
            labelPargraphSpacing.Dock = DockStyle.Fill;
            labelPargraphSpacing.Location = new Point(4, 55);
            labelPargraphSpacing.Margin = new Padding(3);
            labelPargraphSpacing.Name = "labelPargraphSpacing";
            labelPargraphSpacing.Size = new Size(97, 20);
            labelPargraphSpacing.TabIndex = 22;
            labelPargraphSpacing.Text = "Absatz";
            labelPargraphSpacing.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownParagraph
            // 
            numericUpDownParagraph.DecimalPlaces = 1;
            numericUpDownParagraph.Dock = DockStyle.Fill;
            numericUpDownParagraph.Location = new Point(109, 55);
            numericUpDownParagraph.Margin = new Padding(3);
            numericUpDownParagraph.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            numericUpDownParagraph.Name = "numericUpDownParagraph";
            numericUpDownParagraph.Size = new Size(201, 20);
            numericUpDownParagraph.TabIndex = 20;
            // 
            // labelSpacingListentry
            // 
            labelSpacingListentry.AutoSize = true;
            labelSpacingListentry.Dock = DockStyle.Fill;
            labelSpacingListentry.Location = new Point(4, 81);
            labelSpacingListentry.Margin = new Padding(3);
            labelSpacingListentry.Name = "labelSpacingListentry";
            labelSpacingListentry.Size = new Size(97, 20);
            labelSpacingListentry.TabIndex = 23;
            labelSpacingListentry.Text = "Listeneinträge";
            labelSpacingListentry.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownList
            // 
            numericUpDownList.DecimalPlaces = 1;
            numericUpDownList.Dock = DockStyle.Fill;
            numericUpDownList.Location = new Point(109, 81);
            numericUpDownList.Margin = new Padding(3);
            numericUpDownList.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            numericUpDownList.Name = "numericUpDownList";
            numericUpDownList.Size = new Size(201, 20);
            numericUpDownList.TabIndex = 21;
            // 
            // numericUpDownTable
            // 
            numericUpDownTable.DecimalPlaces = 1;
            numericUpDownTable.Dock = DockStyle.Fill;
            numericUpDownTable.Location = new Point(109, 107);
            numericUpDownTable.Margin = new Padding(3);
            numericUpDownTable.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            numericUpDownTable.Name = "numericUpDownTable";
            numericUpDownTable.Size = new Size(201, 20);
            numericUpDownTable.TabIndex = 22;
            // 
            // labelSpacingTableRows
            // 
            labelSpacingTableRows.AutoSize = true;
            labelSpacingTableRows.Dock = DockStyle.Fill;
            labelSpacingTableRows.Location = new Point(4, 107);
            labelSpacingTableRows.Margin = new Padding(3);
            labelSpacingTableRows.Name = "labelSpacingTableRows";
            labelSpacingTableRows.Size = new Size(97, 20);
            labelSpacingTableRows.TabIndex = 24;
            labelSpacingTableRows.Text = "Tabellenzeilen";
            labelSpacingTableRows.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelSpacingAfterText
            // 
            labelSpacingAfterText.AutoSize = true;
            labelSpacingAfterText.Dock = DockStyle.Fill;
            labelSpacingAfterText.Location = new Point(4, 29);
            labelSpacingAfterText.Margin = new Padding(3);
            labelSpacingAfterText.Name = "labelSpacingAfterText";
            labelSpacingAfterText.Size = new Size(97, 20);
            labelSpacingAfterText.TabIndex = 25;
            labelSpacingAfterText.Text = "nach Text";
            labelSpacingAfterText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownAfterText
            // 
            numericUpDownAfterText.DecimalPlaces = 1;
            numericUpDownAfterText.Dock = DockStyle.Fill;
            numericUpDownAfterText.Location = new Point(109, 29);
            numericUpDownAfterText.Margin = new Padding(3);
            numericUpDownAfterText.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
            numericUpDownAfterText.Name = "numericUpDownAfterText";
            numericUpDownAfterText.Size = new Size(201, 20);
            numericUpDownAfterText.TabIndex = 19;
            // 
            // groupBoxFormatting
            // 
            groupBoxFormatting.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tableLayoutPanel1.SetColumnSpan(groupBoxFormatting, 2);
            groupBoxFormatting.Controls.Add(checkBoxStrikeout);
            groupBoxFormatting.Controls.Add(checkBoxUnderline);
            groupBoxFormatting.Controls.Add(checkBoxItalic);
            groupBoxFormatting.Controls.Add(checkBoxBold);
            groupBoxFormatting.Location = new Point(764, 37);
            groupBoxFormatting.Margin = new Padding(3);
            groupBoxFormatting.Name = "groupBoxFormatting";
            groupBoxFormatting.Padding = new Padding(4, 3, 4, 3);
            tableLayoutPanel1.SetRowSpan(groupBoxFormatting, 4);
            groupBoxFormatting.Size = new Size(138, 262);
            groupBoxFormatting.TabIndex = 17;
            groupBoxFormatting.TabStop = false;
            groupBoxFormatting.Text = "Formatierung";
            // 
            // checkBoxStrikeout
            // 
            checkBoxStrikeout.AutoSize = true;
            checkBoxStrikeout.Location = new Point(8, 102);
            checkBoxStrikeout.Margin = new Padding(3);
            checkBoxStrikeout.Name = "checkBoxStrikeout";
            checkBoxStrikeout.Size = new Size(113, 19);
            checkBoxStrikeout.TabIndex = 3;
            checkBoxStrikeout.Text = "Durchgestrichen";
            checkBoxStrikeout.UseVisualStyleBackColor = true;
            checkBoxStrikeout.Visible = false;
            checkBoxStrikeout.CheckedChanged += CheckBox_CheckChanged;
            // 
            // checkBoxUnderline
            // 
            checkBoxUnderline.AutoSize = true;
            checkBoxUnderline.Location = new Point(8, 77);
            checkBoxUnderline.Margin = new Padding(3);
            checkBoxUnderline.Name = "checkBoxUnderline";
            checkBoxUnderline.Size = new Size(97, 19);
            checkBoxUnderline.TabIndex = 2;
            checkBoxUnderline.Text = "Unterstrichen";
            checkBoxUnderline.UseVisualStyleBackColor = true;
            checkBoxUnderline.CheckedChanged += CheckBox_CheckChanged;
            // 
            // checkBoxItalic
            // 
            checkBoxItalic.AutoSize = true;
            checkBoxItalic.Location = new Point(8, 52);
            checkBoxItalic.Margin = new Padding(3);
            checkBoxItalic.Name = "checkBoxItalic";
            checkBoxItalic.Size = new Size(58, 19);
            checkBoxItalic.TabIndex = 1;
            checkBoxItalic.Text = "Kursiv";
            checkBoxItalic.UseVisualStyleBackColor = true;
            checkBoxItalic.CheckedChanged += CheckBox_CheckChanged;
            // 
            // checkBoxBold
            // 
            checkBoxBold.AutoSize = true;
            checkBoxBold.Location = new Point(8, 27);
            checkBoxBold.Margin = new Padding(3);
            checkBoxBold.Name = "checkBoxBold";
            checkBoxBold.Size = new Size(46, 19);
            checkBoxBold.TabIndex = 0;
            checkBoxBold.Text = "Fett";
            checkBoxBold.UseVisualStyleBackColor = true;
            checkBoxBold.CheckedChanged += CheckBox_CheckChanged;
            // 
            // AvaFontDialog
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(886, 533);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3);
            MinimumSize = new Size(552, 441);
            Name = "AvaFontDialog";
            Text = "Font";
            Load += AvaFontDialog_Load;
            groupBoxSampleText.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxLineSpacing.ResumeLayout(false);
            tableLayoutPanelLineSpacing.ResumeLayout(false);
            tableLayoutPanelLineSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownBeforeText).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownParagraph).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownList).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownAfterText).EndInit();
            groupBoxFormatting.ResumeLayout(false);
            groupBoxFormatting.PerformLayout();
            ResumeLayout(false);
        }
    }
}
