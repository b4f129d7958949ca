using System.Drawing;
using System.Windows.Forms;

using LanbeVio.UiControls;
using AVALibrary.PreisUi;

namespace AVAKalkulation.Bm
{
    partial class FormGeraet
    {
        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            buttonPanel = new FlowLayoutPanel();
            textBoxAnmerkung = new SydanixTextBox();
            labelAnmerkung = new Label();
            labelZuschlagSonstiges = new Label();
            groupBoxZuschlagSonstiges = new GroupBox();
            radioButtonZuschlagSonstigesManuell = new RadioButton();
            radioButtonZuschlagSonstigesK2Ref = new RadioButton();
            kRefSelectorK2Sonstiges = new KRefSelector();
            buttonCancel = new AvaButton();
            groupBoxZuschlagLohn = new GroupBox();
            radioButtonZuschlagLohnManuell = new RadioButton();
            radioButtonZuschlagLohnK2Ref = new RadioButton();
            textBoxBezeichnung = new SydanixTextBox();
            textBoxName = new SydanixTextBox();
            labelNumber = new Label();
            labelBezeichnung = new Label();
            kRefSelectorK6 = new KRefSelector();
            buttonOkay = new AvaButton();
            groupBoxPreis = new GroupBox();
            radioButtonFestpreis = new RadioButton();
            radioButtonGeraetekostenK6Ref = new RadioButton();
            kRefSelectorK2Lohn = new KRefSelector();
            labelZuschlag = new Label();
            textBoxZuschlagLohn = new SydanixPercentTextBox();
            textBoxZuschlagSonstiges = new SydanixPercentTextBox();
            labelEinheit = new Label();
            textBoxEinheit = new SydanixTextBox();
            preisInputControl = new PreisInputControl();
            tableLayoutPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            groupBoxZuschlagSonstiges.SuspendLayout();
            groupBoxZuschlagLohn.SuspendLayout();
            groupBoxPreis.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(textBoxAnmerkung, 1, 3);
            tableLayoutPanel.Controls.Add(labelAnmerkung, 0, 3);
            tableLayoutPanel.Controls.Add(labelZuschlagSonstiges, 0, 11);
            tableLayoutPanel.Controls.Add(groupBoxZuschlagSonstiges, 0, 10);
            tableLayoutPanel.Controls.Add(kRefSelectorK2Sonstiges, 2, 10);
            tableLayoutPanel.Controls.Add(buttonPanel, 0, 13);
            tableLayoutPanel.Controls.Add(groupBoxZuschlagLohn, 0, 8);
            tableLayoutPanel.Controls.Add(textBoxBezeichnung, 1, 1);
            tableLayoutPanel.Controls.Add(textBoxName, 1, 0);
            tableLayoutPanel.Controls.Add(labelNumber, 0, 0);
            tableLayoutPanel.Controls.Add(labelBezeichnung, 0, 1);
            tableLayoutPanel.Controls.Add(kRefSelectorK6, 2, 5);
            tableLayoutPanel.Controls.Add(groupBoxPreis, 0, 5);
            tableLayoutPanel.Controls.Add(kRefSelectorK2Lohn, 2, 8);
            tableLayoutPanel.Controls.Add(labelZuschlag, 0, 9);
            tableLayoutPanel.Controls.Add(textBoxZuschlagLohn, 1, 9);
            tableLayoutPanel.Controls.Add(textBoxZuschlagSonstiges, 1, 11);
            tableLayoutPanel.Controls.Add(labelEinheit, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxEinheit, 1, 2);
            tableLayoutPanel.Controls.Add(preisInputControl, 0, 6);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 14;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 9F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new Size(581, 505);
            tableLayoutPanel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            buttonPanel.Anchor = AnchorStyles.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.SetColumnSpan(buttonPanel, 4);
            buttonPanel.Controls.Add(buttonOkay);
            buttonPanel.Controls.Add(buttonCancel);
            buttonPanel.Location = new Point(369, 475);
            buttonPanel.Margin = new Padding(0);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new Size(212, 30);
            buttonPanel.TabIndex = 21;
            buttonPanel.WrapContents = false;
            // 
            // textBoxAnmerkung
            // 
            tableLayoutPanel.SetColumnSpan(textBoxAnmerkung, 3);
            textBoxAnmerkung.DelayedTextChangedTimeout = 3000;
            textBoxAnmerkung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAnmerkung.InputMask = TextBoxInputMask.None;
            textBoxAnmerkung.Location = new Point(100, 93);
            textBoxAnmerkung.Margin = new Padding(3, 3, 3, 3);
            textBoxAnmerkung.Name = "textBoxAnmerkung";
            textBoxAnmerkung.TabIndex = 26;
            // 
            // labelAnmerkung
            // 
            labelAnmerkung.AutoSize = true;
            labelAnmerkung.Dock = DockStyle.Fill;
            labelAnmerkung.Location = new Point(4, 90);
            labelAnmerkung.Margin = new Padding(3, 0, 3, 0);
            labelAnmerkung.Name = "labelAnmerkung";
            labelAnmerkung.Size = new Size(88, 30);
            labelAnmerkung.TabIndex = 25;
            labelAnmerkung.Text = "Anmerkung";
            labelAnmerkung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelZuschlagSonstiges
            // 
            labelZuschlagSonstiges.AutoSize = true;
            labelZuschlagSonstiges.Dock = DockStyle.Fill;
            labelZuschlagSonstiges.Location = new Point(4, 436);
            labelZuschlagSonstiges.Margin = new Padding(3, 0, 3, 0);
            labelZuschlagSonstiges.Name = "labelZuschlagSonstiges";
            labelZuschlagSonstiges.Size = new Size(88, 30);
            labelZuschlagSonstiges.TabIndex = 19;
            labelZuschlagSonstiges.Text = "Zuschlag [%]";
            labelZuschlagSonstiges.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBoxZuschlagSonstiges
            // 
            tableLayoutPanel.SetColumnSpan(groupBoxZuschlagSonstiges, 2);
            groupBoxZuschlagSonstiges.Controls.Add(radioButtonZuschlagSonstigesManuell);
            groupBoxZuschlagSonstiges.Controls.Add(radioButtonZuschlagSonstigesK2Ref);
            groupBoxZuschlagSonstiges.Dock = DockStyle.Fill;
            groupBoxZuschlagSonstiges.Location = new Point(4, 395);
            groupBoxZuschlagSonstiges.Margin = new Padding(3, 3, 3, 3);
            groupBoxZuschlagSonstiges.Name = "groupBoxZuschlagSonstiges";
            groupBoxZuschlagSonstiges.Padding = new Padding(4, 3, 4, 3);
            groupBoxZuschlagSonstiges.Size = new Size(248, 38);
            groupBoxZuschlagSonstiges.TabIndex = 17;
            groupBoxZuschlagSonstiges.TabStop = false;
            groupBoxZuschlagSonstiges.Text = "Zuschlag Sonstiges";
            // 
            // radioButtonZuschlagSonstigesManuell
            // 
            radioButtonZuschlagSonstigesManuell.AutoSize = true;
            radioButtonZuschlagSonstigesManuell.Checked = true;
            radioButtonZuschlagSonstigesManuell.Location = new Point(49, 16);
            radioButtonZuschlagSonstigesManuell.Margin = new Padding(3, 3, 3, 3);
            radioButtonZuschlagSonstigesManuell.Name = "radioButtonZuschlagSonstigesManuell";
            radioButtonZuschlagSonstigesManuell.Size = new Size(119, 19);
            radioButtonZuschlagSonstigesManuell.TabIndex = 6;
            radioButtonZuschlagSonstigesManuell.TabStop = true;
            radioButtonZuschlagSonstigesManuell.Text = "Manuelle Eingabe";
            radioButtonZuschlagSonstigesManuell.UseVisualStyleBackColor = true;
            radioButtonZuschlagSonstigesManuell.CheckedChanged += radioButtonZuschlagSonstigesManuell_CheckedChanged;
            // 
            // radioButtonZuschlagSonstigesK2Ref
            // 
            radioButtonZuschlagSonstigesK2Ref.AutoSize = true;
            radioButtonZuschlagSonstigesK2Ref.Location = new Point(184, 16);
            radioButtonZuschlagSonstigesK2Ref.Margin = new Padding(3, 3, 3, 3);
            radioButtonZuschlagSonstigesK2Ref.Name = "radioButtonZuschlagSonstigesK2Ref";
            radioButtonZuschlagSonstigesK2Ref.Size = new Size(61, 19);
            radioButtonZuschlagSonstigesK2Ref.TabIndex = 7;
            radioButtonZuschlagSonstigesK2Ref.Text = "von K2";
            radioButtonZuschlagSonstigesK2Ref.UseVisualStyleBackColor = true;
            radioButtonZuschlagSonstigesK2Ref.CheckedChanged += radioButtonZuschlagSonstigesK2Ref_CheckedChanged;
            // 
            // kRefSelectorK2Sonstiges
            // 
            tableLayoutPanel.SetColumnSpan(kRefSelectorK2Sonstiges, 2);
            kRefSelectorK2Sonstiges.Enabled = false;
            kRefSelectorK2Sonstiges.Location = new Point(260, 401);
            kRefSelectorK2Sonstiges.Margin = new Padding(4, 9, 4, 3);
            kRefSelectorK2Sonstiges.Name = "kRefSelectorK2Sonstiges";
            kRefSelectorK2Sonstiges.Size = new Size(222, 31);
            kRefSelectorK2Sonstiges.TabIndex = 18;
            kRefSelectorK2Sonstiges.Value = null;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(109, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 22;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // groupBoxZuschlagLohn
            // 
            tableLayoutPanel.SetColumnSpan(groupBoxZuschlagLohn, 2);
            groupBoxZuschlagLohn.Controls.Add(radioButtonZuschlagLohnManuell);
            groupBoxZuschlagLohn.Controls.Add(radioButtonZuschlagLohnK2Ref);
            groupBoxZuschlagLohn.Dock = DockStyle.Fill;
            groupBoxZuschlagLohn.Location = new Point(4, 321);
            groupBoxZuschlagLohn.Margin = new Padding(3, 3, 3, 3);
            groupBoxZuschlagLohn.Name = "groupBoxZuschlagLohn";
            groupBoxZuschlagLohn.Padding = new Padding(4, 3, 4, 3);
            groupBoxZuschlagLohn.Size = new Size(248, 38);
            groupBoxZuschlagLohn.TabIndex = 10;
            groupBoxZuschlagLohn.TabStop = false;
            groupBoxZuschlagLohn.Text = "Zuschlag Lohn";
            // 
            // radioButtonZuschlagLohnManuell
            // 
            radioButtonZuschlagLohnManuell.AutoSize = true;
            radioButtonZuschlagLohnManuell.Checked = true;
            radioButtonZuschlagLohnManuell.Location = new Point(49, 16);
            radioButtonZuschlagLohnManuell.Margin = new Padding(3, 3, 3, 3);
            radioButtonZuschlagLohnManuell.Name = "radioButtonZuschlagLohnManuell";
            radioButtonZuschlagLohnManuell.Size = new Size(119, 19);
            radioButtonZuschlagLohnManuell.TabIndex = 6;
            radioButtonZuschlagLohnManuell.TabStop = true;
            radioButtonZuschlagLohnManuell.Text = "Manuelle Eingabe";
            radioButtonZuschlagLohnManuell.UseVisualStyleBackColor = true;
            radioButtonZuschlagLohnManuell.CheckedChanged += radioButtonZuschlagLohnManuell_CheckedChanged;
            // 
            // radioButtonZuschlagLohnK2Ref
            // 
            radioButtonZuschlagLohnK2Ref.AutoSize = true;
            radioButtonZuschlagLohnK2Ref.Location = new Point(184, 16);
            radioButtonZuschlagLohnK2Ref.Margin = new Padding(3, 3, 3, 3);
            radioButtonZuschlagLohnK2Ref.Name = "radioButtonZuschlagLohnK2Ref";
            radioButtonZuschlagLohnK2Ref.Size = new Size(61, 19);
            radioButtonZuschlagLohnK2Ref.TabIndex = 7;
            radioButtonZuschlagLohnK2Ref.Text = "von K2";
            radioButtonZuschlagLohnK2Ref.UseVisualStyleBackColor = true;
            radioButtonZuschlagLohnK2Ref.CheckedChanged += radioButtonZuschlagLohnK2Ref_CheckedChanged;
            // 
            // textBoxBezeichnung
            // 
            tableLayoutPanel.SetColumnSpan(textBoxBezeichnung, 2);
            textBoxBezeichnung.DelayedTextChangedTimeout = 3000;
            textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxBezeichnung.InputMask = TextBoxInputMask.None;
            textBoxBezeichnung.Location = new Point(100, 33);
            textBoxBezeichnung.Margin = new Padding(3, 3, 3, 3);
            textBoxBezeichnung.Name = "textBoxBezeichnung";
            textBoxBezeichnung.TabIndex = 1;
            // 
            // textBoxName
            // 
            tableLayoutPanel.SetColumnSpan(textBoxName, 2);
            textBoxName.DelayedTextChangedTimeout = 3000;
            textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxName.InputMask = TextBoxInputMask.None;
            textBoxName.Location = new Point(100, 3);
            textBoxName.Margin = new Padding(3, 3, 3, 3);
            textBoxName.Name = "textBoxName";
            textBoxName.TabIndex = 0;
            // 
            // labelNumber
            // 
            labelNumber.AutoSize = true;
            labelNumber.Dock = DockStyle.Fill;
            labelNumber.Location = new Point(4, 0);
            labelNumber.Margin = new Padding(3, 0, 3, 0);
            labelNumber.Name = "labelNumber";
            labelNumber.Size = new Size(88, 30);
            labelNumber.TabIndex = 2;
            labelNumber.Text = "Name";
            labelNumber.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelBezeichnung
            // 
            labelBezeichnung.AutoSize = true;
            labelBezeichnung.Dock = DockStyle.Fill;
            labelBezeichnung.Location = new Point(4, 30);
            labelBezeichnung.Margin = new Padding(3, 0, 3, 0);
            labelBezeichnung.Name = "labelBezeichnung";
            labelBezeichnung.Size = new Size(88, 30);
            labelBezeichnung.TabIndex = 3;
            labelBezeichnung.Text = "Bezeichnung";
            labelBezeichnung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // kRefSelectorK6
            // 
            tableLayoutPanel.SetColumnSpan(kRefSelectorK6, 2);
            kRefSelectorK6.Enabled = false;
            kRefSelectorK6.Location = new Point(260, 138);
            kRefSelectorK6.Margin = new Padding(4, 9, 4, 3);
            kRefSelectorK6.Name = "kRefSelectorK6";
            kRefSelectorK6.Size = new Size(222, 31);
            kRefSelectorK6.TabIndex = 5;
            kRefSelectorK6.Value = null;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(3, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 21;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // groupBoxPreis
            // 
            tableLayoutPanel.SetColumnSpan(groupBoxPreis, 2);
            groupBoxPreis.Controls.Add(radioButtonFestpreis);
            groupBoxPreis.Controls.Add(radioButtonGeraetekostenK6Ref);
            groupBoxPreis.Dock = DockStyle.Fill;
            groupBoxPreis.Location = new Point(4, 132);
            groupBoxPreis.Margin = new Padding(3, 3, 3, 3);
            groupBoxPreis.Name = "groupBoxPreis";
            groupBoxPreis.Padding = new Padding(4, 3, 4, 3);
            groupBoxPreis.Size = new Size(248, 38);
            groupBoxPreis.TabIndex = 4;
            groupBoxPreis.TabStop = false;
            groupBoxPreis.Text = "Preis";
            // 
            // radioButtonFestpreis
            // 
            radioButtonFestpreis.AutoSize = true;
            radioButtonFestpreis.Checked = true;
            radioButtonFestpreis.Location = new Point(49, 16);
            radioButtonFestpreis.Margin = new Padding(3, 3, 3, 3);
            radioButtonFestpreis.Name = "radioButtonFestpreis";
            radioButtonFestpreis.Size = new Size(119, 19);
            radioButtonFestpreis.TabIndex = 6;
            radioButtonFestpreis.TabStop = true;
            radioButtonFestpreis.Text = "Manuelle Eingabe";
            radioButtonFestpreis.UseVisualStyleBackColor = true;
            radioButtonFestpreis.CheckedChanged += radioButtonPreisManuell_CheckedChanged;
            // 
            // radioButtonGeraetekostenK6Ref
            // 
            radioButtonGeraetekostenK6Ref.AutoSize = true;
            radioButtonGeraetekostenK6Ref.Location = new Point(184, 16);
            radioButtonGeraetekostenK6Ref.Margin = new Padding(3, 3, 3, 3);
            radioButtonGeraetekostenK6Ref.Name = "radioButtonGeraetekostenK6Ref";
            radioButtonGeraetekostenK6Ref.Size = new Size(64, 19);
            radioButtonGeraetekostenK6Ref.TabIndex = 7;
            radioButtonGeraetekostenK6Ref.Text = "von K6";
            radioButtonGeraetekostenK6Ref.UseVisualStyleBackColor = true;
            radioButtonGeraetekostenK6Ref.CheckedChanged += radioButtonPreisK6Ref_CheckedChanged;
            // 
            // kRefSelectorK2Lohn
            // 
            tableLayoutPanel.SetColumnSpan(kRefSelectorK2Lohn, 2);
            kRefSelectorK2Lohn.Enabled = false;
            kRefSelectorK2Lohn.Location = new Point(260, 327);
            kRefSelectorK2Lohn.Margin = new Padding(4, 9, 4, 3);
            kRefSelectorK2Lohn.Name = "kRefSelectorK2Lohn";
            kRefSelectorK2Lohn.Size = new Size(222, 31);
            kRefSelectorK2Lohn.TabIndex = 13;
            kRefSelectorK2Lohn.Value = null;
            // 
            // labelZuschlag
            // 
            labelZuschlag.AutoSize = true;
            labelZuschlag.Dock = DockStyle.Fill;
            labelZuschlag.Location = new Point(4, 362);
            labelZuschlag.Margin = new Padding(3, 0, 3, 0);
            labelZuschlag.Name = "labelZuschlag";
            labelZuschlag.Size = new Size(88, 30);
            labelZuschlag.TabIndex = 15;
            labelZuschlag.Text = "Zuschlag [%]";
            labelZuschlag.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxZuschlagLohn
            // 
            textBoxZuschlagLohn.DecimalDigits = 3;
            textBoxZuschlagLohn.DecimalValue = 0.0000m;
            textBoxZuschlagLohn.DelayedTextChangedTimeout = 3000;
            textBoxZuschlagLohn.InputMask = TextBoxInputMask.None;
            textBoxZuschlagLohn.Location = new Point(100, 365);
            textBoxZuschlagLohn.Margin = new Padding(3, 3, 3, 3);
            textBoxZuschlagLohn.MaxValue = 100m;
            textBoxZuschlagLohn.MinValue = 0m;
            textBoxZuschlagLohn.Name = "textBoxZuschlagLohn";
            textBoxZuschlagLohn.Size = new Size(104, 24);
            textBoxZuschlagLohn.TabIndex = 16;
            textBoxZuschlagLohn.Text = "0.0000";
            textBoxZuschlagLohn.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxZuschlagSonstiges
            // 
            textBoxZuschlagSonstiges.DecimalDigits = 3;
            textBoxZuschlagSonstiges.DecimalValue = 0.0000m;
            textBoxZuschlagSonstiges.DelayedTextChangedTimeout = 3000;
            textBoxZuschlagSonstiges.InputMask = TextBoxInputMask.None;
            textBoxZuschlagSonstiges.Location = new Point(100, 439);
            textBoxZuschlagSonstiges.Margin = new Padding(3, 3, 3, 3);
            textBoxZuschlagSonstiges.MaxValue = 100m;
            textBoxZuschlagSonstiges.MinValue = 0m;
            textBoxZuschlagSonstiges.Name = "textBoxZuschlagSonstiges";
            textBoxZuschlagSonstiges.Size = new Size(104, 24);
            textBoxZuschlagSonstiges.TabIndex = 20;
            textBoxZuschlagSonstiges.Text = "0.0000";
            textBoxZuschlagSonstiges.TextAlign = HorizontalAlignment.Right;
            // 
            // labelEinheit
            // 
            labelEinheit.AutoSize = true;
            labelEinheit.Dock = DockStyle.Fill;
            labelEinheit.Location = new Point(4, 60);
            labelEinheit.Margin = new Padding(3, 0, 3, 0);
            labelEinheit.Name = "labelEinheit";
            labelEinheit.Size = new Size(88, 30);
            labelEinheit.TabIndex = 21;
            labelEinheit.Text = "Einheit";
            labelEinheit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.DelayedTextChangedTimeout = 3000;
            textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheit.InputMask = TextBoxInputMask.None;
            textBoxEinheit.Location = new Point(100, 63);
            textBoxEinheit.Margin = new Padding(3, 3, 3, 3);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.TabIndex = 3;
            // 
            // preisInputControl
            // 
            tableLayoutPanel.SetColumnSpan(preisInputControl, 2);
            preisInputControl.DecimalDigits = 3;
            preisInputControl.Gesamt = 0m;
            preisInputControl.Location = new Point(4, 176);
            preisInputControl.Lohn = 0m;
            preisInputControl.Margin = new Padding(3, 3, 3, 3);
            preisInputControl.Name = "preisInputControl";
            preisInputControl.ReadOnly = false;
            preisInputControl.Size = new Size(248, 110);
            preisInputControl.Sonstiges = 0m;
            preisInputControl.TabIndex = 27;
            // 
            // FormGeraet
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(581, 505);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3, 3, 3, 3);
            MinimizeBox = false;
            MinimumSize = new Size(597, 544);
            Name = "FormGeraet";
            Text = "Gerätepreis";
            FormClosing += FormGeraet_FormClosing;
            Load += FormGeraet_Load;
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            groupBoxZuschlagSonstiges.ResumeLayout(false);
            groupBoxZuschlagSonstiges.PerformLayout();
            groupBoxZuschlagLohn.ResumeLayout(false);
            groupBoxZuschlagLohn.PerformLayout();
            groupBoxPreis.ResumeLayout(false);
            groupBoxPreis.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel;
        private FlowLayoutPanel buttonPanel;
        private SydanixTextBox textBoxName;
        private SydanixTextBox textBoxBezeichnung;
        private Label labelNumber;
        private Label labelBezeichnung;
        private KRefSelector kRefSelectorK6;
        private GroupBox groupBoxZuschlagLohn;
        private RadioButton radioButtonZuschlagLohnManuell;
        private RadioButton radioButtonZuschlagLohnK2Ref;
        private AvaButton buttonOkay;
        private GroupBox groupBoxPreis;
        private RadioButton radioButtonFestpreis;
        private RadioButton radioButtonGeraetekostenK6Ref;
        private AvaButton buttonCancel;
        private KRefSelector kRefSelectorK2Lohn;
        private Label labelZuschlag;
        private SydanixPercentTextBox textBoxZuschlagLohn;
        private Label labelZuschlagSonstiges;
        private GroupBox groupBoxZuschlagSonstiges;
        private RadioButton radioButtonZuschlagSonstigesManuell;
        private RadioButton radioButtonZuschlagSonstigesK2Ref;
        private KRefSelector kRefSelectorK2Sonstiges;
        private SydanixPercentTextBox textBoxZuschlagSonstiges;
        private Label labelEinheit;
        private SydanixTextBox textBoxEinheit;
        private Label labelAnmerkung;
        private SydanixTextBox textBoxAnmerkung;
        private PreisInputControl preisInputControl;
    }
}
