using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Bm;
using AVALibrary.PreisUi;

namespace AVAKalkulation.KControls;

partial class K6Control
{
    private System.ComponentModel.IContainer components = null!;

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
        components = new System.ComponentModel.Container();
        tableLayoutPanel1 = new TableLayoutPanel();
        tableLayoutPanelDetails = new TableLayoutPanel();
        tableLayoutPanelCosts = new TableLayoutPanel();
        textBoxValueE = new SydanixPriceTextBox();
        labelMaterialkosten = new Label();
        textBoxValueJSonstiges = new SydanixPriceTextBox();
        textBoxValueJLohn = new SydanixPriceTextBox();
        textBoxValueISonstiges = new SydanixPercentTextBox();
        textBoxValueILohn = new SydanixPercentTextBox();
        label40 = new Label();
        label37 = new Label();
        label39 = new Label();
        label38 = new Label();
        label27 = new Label();
        label16 = new Label();
        textBoxValueG = new SydanixPriceTextBox();
        textBoxValueF = new SydanixPercentTextBox();
        label33 = new Label();
        label10 = new Label();
        label11 = new Label();
        label2 = new Label();
        labelGesamtzuschlag = new Label();
        textBoxValueMSonstiges = new SydanixPercentTextBox();
        textBoxValueMLohn = new SydanixPercentTextBox();
        label5 = new Label();
        label6 = new Label();
        checkBoxK2RefLohn = new CheckBox();
        checkBoxK2RefSonstiges = new CheckBox();
        kRefSelectorLohn = new KRefSelector();
        kRefSelectorSonstiges = new KRefSelector();
        label1 = new Label();
        label9 = new Label();
        label12 = new Label();
        textBoxNummer = new SydanixNumberTextBox();
        textBoxBezeichnung = new SydanixTextBox();
        label13 = new Label();
        textBoxEinheit = new SydanixTextBox();
        label3 = new Label();
        panel1 = new Panel();
        panel2 = new Panel();
        preisInputControlH = new PreisInputControl();
        preisInputControlK = new PreisInputControl();
        preisInputControlL = new PreisInputControl();
        preisInputControlN = new PreisInputControl();
        dataGridView = new AvaDataGridView();
        tableLayoutPanelUpper = new TableLayoutPanel();
        buttonNew = new AvaButton();
        buttonCopy = new AvaButton();
        buttonDelete = new AvaButton();
        contextMenuStrip1 = new ContextMenuStrip(components);
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanelDetails.SuspendLayout();
        tableLayoutPanelCosts.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
        tableLayoutPanelUpper.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Controls.Add(tableLayoutPanelDetails, 0, 2);
        tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
        tableLayoutPanel1.Controls.Add(tableLayoutPanelUpper, 0, 0);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Location = new Point(0, 0);
        tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 3;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.Size = new Size(933, 808);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // tableLayoutPanelDetails
        // 
        tableLayoutPanelDetails.AutoSize = true;
        tableLayoutPanelDetails.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanelDetails.ColumnCount = 10;
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 244F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelDetails.Controls.Add(textBoxValueE, 2, 3);
        tableLayoutPanelDetails.Controls.Add(textBoxValueJSonstiges, 8, 8);
        tableLayoutPanelDetails.Controls.Add(textBoxValueJLohn, 8, 6);
        tableLayoutPanelDetails.Controls.Add(textBoxValueISonstiges, 7, 8);
        tableLayoutPanelDetails.Controls.Add(textBoxValueILohn, 7, 6);
        tableLayoutPanelDetails.Controls.Add(label40, 8, 7);
        tableLayoutPanelDetails.Controls.Add(label37, 7, 7);
        tableLayoutPanelDetails.Controls.Add(label39, 8, 5);
        tableLayoutPanelDetails.Controls.Add(label38, 7, 5);
        tableLayoutPanelDetails.Controls.Add(label16, 5, 5);
        tableLayoutPanelDetails.Controls.Add(textBoxValueG, 8, 3);
        tableLayoutPanelDetails.Controls.Add(textBoxValueF, 7, 3);
        tableLayoutPanelDetails.Controls.Add(label33, 8, 2);
        tableLayoutPanelDetails.Controls.Add(label10, 7, 2);
        tableLayoutPanelDetails.Controls.Add(label11, 5, 2);
        tableLayoutPanelDetails.Controls.Add(label2, 1, 5);
        tableLayoutPanelDetails.Controls.Add(labelGesamtzuschlag, 1, 11);
        tableLayoutPanelDetails.Controls.Add(textBoxValueMSonstiges, 3, 12);
        tableLayoutPanelDetails.Controls.Add(textBoxValueMLohn, 3, 11);
        tableLayoutPanelDetails.Controls.Add(label5, 2, 11);
        tableLayoutPanelDetails.Controls.Add(label6, 2, 12);
        tableLayoutPanelDetails.Controls.Add(checkBoxK2RefLohn, 5, 11);
        tableLayoutPanelDetails.Controls.Add(checkBoxK2RefSonstiges, 5, 12);
        tableLayoutPanelDetails.Controls.Add(kRefSelectorLohn, 7, 11);
        tableLayoutPanelDetails.Controls.Add(kRefSelectorSonstiges, 7, 12);
        tableLayoutPanelDetails.Controls.Add(label1, 1, 3);
        tableLayoutPanelDetails.Controls.Add(label9, 0, 0);
        tableLayoutPanelDetails.Controls.Add(label12, 1, 0);
        tableLayoutPanelDetails.Controls.Add(textBoxNummer, 0, 1);
        tableLayoutPanelDetails.Controls.Add(textBoxBezeichnung, 1, 1);
        tableLayoutPanelDetails.Controls.Add(label13, 5, 0);
        tableLayoutPanelDetails.Controls.Add(textBoxEinheit, 5, 1);
        tableLayoutPanelDetails.Controls.Add(panel1, 1, 4);
        tableLayoutPanelDetails.Controls.Add(panel2, 1, 9);
        tableLayoutPanelDetails.Controls.Add(preisInputControlH, 2, 5);
        tableLayoutPanelDetails.Controls.Add(tableLayoutPanelCosts, 1, 10);
        tableLayoutPanelDetails.SetColumnSpan(tableLayoutPanelCosts, 8);
        tableLayoutPanelDetails.Dock = DockStyle.Fill;
        tableLayoutPanelDetails.Location = new Point(4, 271);
        tableLayoutPanelDetails.Margin = new Padding(0);
        tableLayoutPanelDetails.Name = "tableLayoutPanelDetails";
        tableLayoutPanelDetails.RowCount = 13;
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle());
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle());
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle());
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle());
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle());
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelDetails.Size = new Size(925, 534);
        tableLayoutPanelDetails.TabIndex = 11;
        // 
        // tableLayoutPanelCosts
        // 
        tableLayoutPanelCosts.AutoSize = true;
        tableLayoutPanelCosts.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanelCosts.ColumnCount = 3;
        tableLayoutPanelCosts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        tableLayoutPanelCosts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        tableLayoutPanelCosts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        tableLayoutPanelCosts.Controls.Add(label27, 0, 0);
        tableLayoutPanelCosts.Controls.Add(labelMaterialkosten, 1, 0);
        tableLayoutPanelCosts.Controls.Add(label3, 2, 0);
        tableLayoutPanelCosts.Controls.Add(preisInputControlK, 0, 1);
        tableLayoutPanelCosts.Controls.Add(preisInputControlL, 1, 1);
        tableLayoutPanelCosts.Controls.Add(preisInputControlN, 2, 1);
        tableLayoutPanelCosts.Dock = DockStyle.Fill;
        tableLayoutPanelCosts.Margin = new Padding(0);
        tableLayoutPanelCosts.Name = "tableLayoutPanelCosts";
        tableLayoutPanelCosts.RowCount = 2;
        tableLayoutPanelCosts.RowStyles.Add(new RowStyle());
        tableLayoutPanelCosts.RowStyles.Add(new RowStyle(SizeType.Absolute, 104F));
        tableLayoutPanelCosts.TabIndex = 60;
        // 
        // textBoxValueE
        // 
        textBoxValueE.BackColor = Color.FromArgb(255, 255, 230);
        textBoxValueE.DecimalDigits = 0;
        textBoxValueE.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueE.DelayedTextChangedTimeout = 3000;
        textBoxValueE.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueE.InputMask = TextBoxInputMask.None;
        textBoxValueE.Location = new Point(208, 87);
        textBoxValueE.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueE.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueE.Name = "textBoxValueE";
        textBoxValueE.TabIndex = 12;
        textBoxValueE.TextAlign = HorizontalAlignment.Right;
        textBoxValueE.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // labelMaterialkosten
        // 
        labelMaterialkosten.AutoSize = true;
        labelMaterialkosten.Dock = DockStyle.Fill;
        labelMaterialkosten.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
        labelMaterialkosten.Location = new Point(437, 243);
        labelMaterialkosten.Margin = new Padding(3, 0, 3, 0);
        labelMaterialkosten.Name = "labelMaterialkosten";
        labelMaterialkosten.Size = new Size(188, 114);
        labelMaterialkosten.TabIndex = 20;
        labelMaterialkosten.Text = "Gerätekosten [L]";
        labelMaterialkosten.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxValueJSonstiges
        // 
        textBoxValueJSonstiges.BackColor = SystemColors.Control;
        textBoxValueJSonstiges.DecimalDigits = 0;
        textBoxValueJSonstiges.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJSonstiges.DelayedTextChangedTimeout = 3000;
        textBoxValueJSonstiges.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueJSonstiges.InputMask = TextBoxInputMask.None;
        textBoxValueJSonstiges.Location = new Point(738, 210);
        textBoxValueJSonstiges.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJSonstiges.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJSonstiges.Name = "textBoxValueJSonstiges";
        textBoxValueJSonstiges.ReadOnly = true;
        textBoxValueJSonstiges.TabIndex = 25;
        textBoxValueJSonstiges.TabStop = false;
        textBoxValueJSonstiges.TextAlign = HorizontalAlignment.Right;
        // 
        // textBoxValueJLohn
        // 
        textBoxValueJLohn.BackColor = SystemColors.Control;
        textBoxValueJLohn.DecimalDigits = 0;
        textBoxValueJLohn.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJLohn.DelayedTextChangedTimeout = 3000;
        textBoxValueJLohn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueJLohn.InputMask = TextBoxInputMask.None;
        textBoxValueJLohn.Location = new Point(738, 150);
        textBoxValueJLohn.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJLohn.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueJLohn.Name = "textBoxValueJLohn";
        textBoxValueJLohn.ReadOnly = true;
        textBoxValueJLohn.TabIndex = 26;
        textBoxValueJLohn.TabStop = false;
        textBoxValueJLohn.TextAlign = HorizontalAlignment.Right;
        // 
        // textBoxValueISonstiges
        // 
        textBoxValueISonstiges.BackColor = Color.FromArgb(255, 230, 240);
        textBoxValueISonstiges.DecimalDigits = 0;
        textBoxValueISonstiges.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueISonstiges.DelayedTextChangedTimeout = 3000;
        textBoxValueISonstiges.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueISonstiges.InputMask = TextBoxInputMask.None;
        textBoxValueISonstiges.Location = new Point(632, 210);
        textBoxValueISonstiges.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueISonstiges.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueISonstiges.Name = "textBoxValueISonstiges";
        textBoxValueISonstiges.TabIndex = 16;
        textBoxValueISonstiges.TextAlign = HorizontalAlignment.Right;
        textBoxValueISonstiges.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // textBoxValueILohn
        // 
        textBoxValueILohn.BackColor = Color.FromArgb(255, 230, 240);
        textBoxValueILohn.DecimalDigits = 0;
        textBoxValueILohn.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueILohn.DelayedTextChangedTimeout = 3000;
        textBoxValueILohn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueILohn.InputMask = TextBoxInputMask.None;
        textBoxValueILohn.Location = new Point(632, 150);
        textBoxValueILohn.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueILohn.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueILohn.Name = "textBoxValueILohn";
        textBoxValueILohn.TabIndex = 15;
        textBoxValueILohn.TextAlign = HorizontalAlignment.Right;
        textBoxValueILohn.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // label40
        // 
        label40.AutoSize = true;
        label40.Dock = DockStyle.Fill;
        label40.Location = new Point(739, 177);
        label40.Margin = new Padding(3, 0, 3, 0);
        label40.Name = "label40";
        label40.Size = new Size(98, 30);
        label40.TabIndex = 22;
        label40.Text = "H * I / 100";
        label40.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label37
        // 
        label37.AutoSize = true;
        label37.Dock = DockStyle.Fill;
        label37.Location = new Point(633, 177);
        label37.Margin = new Padding(3, 0, 3, 0);
        label37.Name = "label37";
        label37.Size = new Size(98, 30);
        label37.TabIndex = 22;
        label37.Text = "Sonstiges %-Satz";
        label37.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label39
        // 
        label39.AutoSize = true;
        label39.Dock = DockStyle.Fill;
        label39.Location = new Point(739, 117);
        label39.Margin = new Padding(3, 0, 3, 0);
        label39.Name = "label39";
        label39.Size = new Size(98, 30);
        label39.TabIndex = 21;
        label39.Text = "H * I / 100";
        label39.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label38
        // 
        label38.AutoSize = true;
        label38.Dock = DockStyle.Fill;
        label38.Location = new Point(633, 117);
        label38.Margin = new Padding(3, 0, 3, 0);
        label38.Name = "label38";
        label38.Size = new Size(98, 30);
        label38.TabIndex = 23;
        label38.Text = "Lohn %-Satz";
        label38.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label27
        // 
        label27.AutoSize = true;
        label27.Dock = DockStyle.Fill;
        label27.Location = new Point(69, 240);
        label27.Margin = new Padding(3, 0, 3, 0);
        label27.Name = "label27";
        label27.Size = new Size(132, 120);
        label27.TabIndex = 1;
        label27.Text = "Andere Kosten [K]";
        label27.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label16
        // 
        label16.AutoSize = true;
        tableLayoutPanelDetails.SetColumnSpan(label16, 2);
        label16.Dock = DockStyle.Fill;
        label16.Location = new Point(437, 117);
        label16.Margin = new Padding(3, 0, 3, 0);
        label16.Name = "label16";
        tableLayoutPanelDetails.SetRowSpan(label16, 4);
        label16.Size = new Size(188, 120);
        label16.TabIndex = 0;
        label16.Text = "Gerätegemeinkosten auf REP [I]";
        label16.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxValueG
        // 
        textBoxValueG.BackColor = SystemColors.Control;
        textBoxValueG.DecimalDigits = 0;
        textBoxValueG.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueG.DelayedTextChangedTimeout = 3000;
        textBoxValueG.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueG.InputMask = TextBoxInputMask.None;
        textBoxValueG.Location = new Point(738, 87);
        textBoxValueG.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueG.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueG.Name = "textBoxValueG";
        textBoxValueG.ReadOnly = true;
        textBoxValueG.TabIndex = 20;
        textBoxValueG.TabStop = false;
        textBoxValueG.TextAlign = HorizontalAlignment.Right;
        // 
        // textBoxValueF
        // 
        textBoxValueF.BackColor = Color.FromArgb(255, 230, 240);
        textBoxValueF.DecimalDigits = 0;
        textBoxValueF.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueF.DelayedTextChangedTimeout = 3000;
        textBoxValueF.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueF.InputMask = TextBoxInputMask.None;
        textBoxValueF.Location = new Point(632, 87);
        textBoxValueF.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueF.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueF.Name = "textBoxValueF";
        textBoxValueF.TabIndex = 13;
        textBoxValueF.TextAlign = HorizontalAlignment.Right;
        textBoxValueF.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // label33
        // 
        label33.AutoSize = true;
        label33.Dock = DockStyle.Fill;
        label33.Location = new Point(739, 54);
        label33.Margin = new Padding(3, 0, 3, 0);
        label33.Name = "label33";
        label33.Size = new Size(98, 30);
        label33.TabIndex = 20;
        label33.Text = "E * F / 100";
        label33.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Dock = DockStyle.Fill;
        label10.Location = new Point(633, 54);
        label10.Margin = new Padding(3, 0, 3, 0);
        label10.Name = "label10";
        label10.Size = new Size(98, 30);
        label10.TabIndex = 20;
        label10.Text = "%-Satz";
        label10.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label11
        // 
        label11.AutoSize = true;
        tableLayoutPanelDetails.SetColumnSpan(label11, 2);
        label11.Dock = DockStyle.Fill;
        label11.Location = new Point(437, 54);
        label11.Margin = new Padding(3, 0, 3, 0);
        label11.Name = "label11";
        tableLayoutPanelDetails.SetRowSpan(label11, 2);
        label11.Size = new Size(188, 60);
        label11.TabIndex = 0;
        label11.Text = "Gerätegemeinkosten auf AV [F]";
        label11.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(69, 117);
        label2.Margin = new Padding(3, 0, 3, 0);
        label2.Name = "label2";
        tableLayoutPanelDetails.SetRowSpan(label2, 4);
        label2.Size = new Size(132, 120);
        label2.TabIndex = 34;
        label2.Text = "Reparatur und Instandhaltung (REP) [H]\r\n";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // labelGesamtzuschlag
        // 
        labelGesamtzuschlag.AutoSize = true;
        labelGesamtzuschlag.Dock = DockStyle.Fill;
        labelGesamtzuschlag.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
        labelGesamtzuschlag.Location = new Point(69, 360);
        labelGesamtzuschlag.Margin = new Padding(3, 0, 3, 0);
        labelGesamtzuschlag.Name = "labelGesamtzuschlag";
        tableLayoutPanelDetails.SetRowSpan(labelGesamtzuschlag, 2);
        labelGesamtzuschlag.Size = new Size(132, 60);
        labelGesamtzuschlag.TabIndex = 36;
        labelGesamtzuschlag.Text = "Gesamtzuschlag (K2) [M]";
        labelGesamtzuschlag.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // textBoxValueMSonstiges
        // 
        textBoxValueMSonstiges.BackColor = Color.FromArgb(255, 230, 240);
        textBoxValueMSonstiges.DecimalDigits = 0;
        textBoxValueMSonstiges.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMSonstiges.DelayedTextChangedTimeout = 3000;
        textBoxValueMSonstiges.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueMSonstiges.InputMask = TextBoxInputMask.None;
        textBoxValueMSonstiges.Location = new Point(314, 393);
        textBoxValueMSonstiges.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMSonstiges.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMSonstiges.Name = "textBoxValueMSonstiges";
        textBoxValueMSonstiges.TabIndex = 23;
        textBoxValueMSonstiges.TextAlign = HorizontalAlignment.Right;
        textBoxValueMSonstiges.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // textBoxValueMLohn
        // 
        textBoxValueMLohn.BackColor = Color.FromArgb(255, 230, 240);
        textBoxValueMLohn.DecimalDigits = 0;
        textBoxValueMLohn.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMLohn.DelayedTextChangedTimeout = 3000;
        textBoxValueMLohn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxValueMLohn.InputMask = TextBoxInputMask.None;
        textBoxValueMLohn.Location = new Point(314, 363);
        textBoxValueMLohn.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMLohn.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxValueMLohn.Name = "textBoxValueMLohn";
        textBoxValueMLohn.TabIndex = 20;
        textBoxValueMLohn.TextAlign = HorizontalAlignment.Right;
        textBoxValueMLohn.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Dock = DockStyle.Fill;
        label5.Location = new Point(209, 360);
        label5.Margin = new Padding(3, 0, 3, 0);
        label5.Name = "label5";
        label5.Size = new Size(98, 30);
        label5.TabIndex = 40;
        label5.Text = "Lohn";
        label5.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Dock = DockStyle.Fill;
        label6.Location = new Point(209, 390);
        label6.Margin = new Padding(3, 0, 3, 0);
        label6.Name = "label6";
        label6.Size = new Size(98, 30);
        label6.TabIndex = 41;
        label6.Text = "Sonstiges";
        label6.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // checkBoxK2RefLohn
        // 
        checkBoxK2RefLohn.AutoSize = true;
        tableLayoutPanelDetails.SetColumnSpan(checkBoxK2RefLohn, 2);
        checkBoxK2RefLohn.Location = new Point(556, 363);
        checkBoxK2RefLohn.Margin = new Padding(3, 2, 3, 2);
        checkBoxK2RefLohn.Anchor = AnchorStyles.Left;
        checkBoxK2RefLohn.Name = "checkBoxK2RefLohn";
        checkBoxK2RefLohn.Size = new Size(69, 24);
        checkBoxK2RefLohn.TabIndex = 18;
        checkBoxK2RefLohn.Text = "K2-Zeile";
        checkBoxK2RefLohn.UseVisualStyleBackColor = true;
        checkBoxK2RefLohn.CheckedChanged += checkBoxLohn_CheckedChanged;
        // 
        // checkBoxK2RefSonstiges
        // 
        checkBoxK2RefSonstiges.AutoSize = true;
        tableLayoutPanelDetails.SetColumnSpan(checkBoxK2RefSonstiges, 2);
        checkBoxK2RefSonstiges.Location = new Point(556, 393);
        checkBoxK2RefSonstiges.Margin = new Padding(3, 2, 3, 2);
        checkBoxK2RefSonstiges.Anchor = AnchorStyles.Left;
        checkBoxK2RefSonstiges.Name = "checkBoxK2RefSonstiges";
        checkBoxK2RefSonstiges.Size = new Size(69, 24);
        checkBoxK2RefSonstiges.TabIndex = 21;
        checkBoxK2RefSonstiges.Text = "K2-Zeile";
        checkBoxK2RefSonstiges.UseVisualStyleBackColor = true;
        checkBoxK2RefSonstiges.CheckedChanged += checkBoxSonstiges_CheckedChanged;
        // 
        // kRefSelectorLohn
        // 
        tableLayoutPanelDetails.SetColumnSpan(kRefSelectorLohn, 2);
        kRefSelectorLohn.Dock = DockStyle.Left;
        kRefSelectorLohn.Location = new Point(629, 360);
        kRefSelectorLohn.Margin = new Padding(0);
        kRefSelectorLohn.Name = "kRefSelectorLohn";
        kRefSelectorLohn.Size = new Size(212, 30);
        kRefSelectorLohn.TabIndex = 19;
        kRefSelectorLohn.Value = null;
        // 
        // kRefSelectorSonstiges
        // 
        tableLayoutPanelDetails.SetColumnSpan(kRefSelectorSonstiges, 2);
        kRefSelectorSonstiges.Dock = DockStyle.Left;
        kRefSelectorSonstiges.Location = new Point(629, 390);
        kRefSelectorSonstiges.Margin = new Padding(0);
        kRefSelectorSonstiges.Name = "kRefSelectorSonstiges";
        kRefSelectorSonstiges.Size = new Size(212, 30);
        kRefSelectorSonstiges.TabIndex = 22;
        kRefSelectorSonstiges.Value = null;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(69, 84);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(108, 30);
        label1.TabIndex = 30;
        label1.Text = "Abschreibung und Verzinsung (AV) [E]\r\n";
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Dock = DockStyle.Fill;
        label9.Location = new Point(4, 0);
        label9.Margin = new Padding(3, 0, 3, 0);
        label9.Name = "label9";
        label9.Size = new Size(57, 24);
        label9.TabIndex = 51;
        label9.Text = "Nummer";
        label9.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label12
        // 
        label12.AutoSize = true;
        label12.Dock = DockStyle.Fill;
        label12.Location = new Point(69, 0);
        label12.Margin = new Padding(3, 0, 3, 0);
        label12.Name = "label12";
        label12.Size = new Size(132, 24);
        label12.TabIndex = 52;
        label12.Text = "Bezeichnung";
        label12.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxNummer
        // 
        textBoxNummer.BackColor = SystemColors.Control;
        textBoxNummer.DecimalDigits = 0;
        textBoxNummer.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxNummer.DelayedTextChangedTimeout = 3000;
        textBoxNummer.InputMask = TextBoxInputMask.None;
        textBoxNummer.Location = new Point(4, 27);
        textBoxNummer.Margin = new Padding(3, 3, 3, 3);
        textBoxNummer.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxNummer.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxNummer.Name = "textBoxNummer";
        textBoxNummer.ReadOnly = true;
        textBoxNummer.Size = new Size(57, 24);
        textBoxNummer.TabIndex = 53;
        textBoxNummer.TabStop = false;
        // 
        // textBoxBezeichnung
        // 
        tableLayoutPanelDetails.SetColumnSpan(textBoxBezeichnung, 3);
        textBoxBezeichnung.DelayedTextChangedTimeout = 3000;
        textBoxBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBezeichnung.InputMask = TextBoxInputMask.None;
        textBoxBezeichnung.Location = new Point(68, 27);
        textBoxBezeichnung.Name = "textBoxBezeichnung";
        textBoxBezeichnung.TabIndex = 10;
        textBoxBezeichnung.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Dock = DockStyle.Fill;
        label13.Location = new Point(437, 0);
        label13.Margin = new Padding(3, 0, 3, 0);
        label13.Name = "label13";
        label13.Size = new Size(98, 24);
        label13.TabIndex = 55;
        label13.Text = "Einheit";
        label13.TextAlign = ContentAlignment.BottomLeft;
        // 
        // textBoxEinheit
        // 
        textBoxEinheit.DelayedTextChangedTimeout = 3000;
        textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinheit.InputMask = TextBoxInputMask.None;
        textBoxEinheit.Location = new Point(436, 27);
        textBoxEinheit.Name = "textBoxEinheit";
        textBoxEinheit.TabIndex = 56;
        textBoxEinheit.UserInputChanged += textBoxValueOnUserInputChanged;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Dock = DockStyle.Fill;
        label3.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold, GraphicsUnit.Point, 0);
        label3.Location = new Point(69, 432);
        label3.Margin = new Padding(3, 0, 3, 0);
        label3.Name = "label3";
        label3.Size = new Size(132, 114);
        label3.TabIndex = 58;
        label3.Text = "Gerätepreis [N]";
        label3.TextAlign = ContentAlignment.BottomLeft;
        // 
        // panel1
        // 
        panel1.BorderStyle = BorderStyle.FixedSingle;
        tableLayoutPanelDetails.SetColumnSpan(panel1, 8);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new Point(66, 115);
        panel1.Margin = new Padding(1);
        panel1.Name = "panel1";
        panel1.Size = new Size(774, 1);
        panel1.TabIndex = 59;
        // 
        // panel2
        // 
        panel2.BorderStyle = BorderStyle.FixedSingle;
        tableLayoutPanelDetails.SetColumnSpan(panel2, 8);
        panel2.Dock = DockStyle.Fill;
        panel2.Location = new Point(69, 240);
        panel2.Margin = new Padding(3, 3, 3, 3);
        panel2.Name = "panel2";
        panel2.Size = new Size(768, 1);
        panel2.TabIndex = 60;
        // 
        // preisInputControlH
        // 
        tableLayoutPanelDetails.SetColumnSpan(preisInputControlH, 2);
        preisInputControlH.DecimalDigits = 3;
        preisInputControlH.Dock = DockStyle.Fill;
        preisInputControlH.Gesamt = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlH.Location = new Point(209, 120);
        preisInputControlH.Lohn = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlH.Margin = new Padding(3, 3, 3, 3);
        preisInputControlH.Name = "preisInputControlH";
        preisInputControlH.ReadOnly = false;
        tableLayoutPanelDetails.SetRowSpan(preisInputControlH, 4);
        preisInputControlH.Size = new Size(206, 98);
        preisInputControlH.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlH.TabIndex = 61;
        // 
        // preisInputControlK
        // 
        preisInputControlK.DecimalDigits = 3;
        preisInputControlK.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        preisInputControlK.Gesamt = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlK.Location = new Point(209, 243);
        preisInputControlK.Lohn = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlK.Margin = new Padding(3, 3, 3, 3);
        preisInputControlK.Name = "preisInputControlK";
        preisInputControlK.ReadOnly = false;
        preisInputControlK.Size = new Size(206, 98);
        preisInputControlK.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlK.TabIndex = 62;
        // 
        // preisInputControlL
        // 
        preisInputControlL.DecimalDigits = 3;
        preisInputControlL.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        preisInputControlL.Gesamt = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlL.Location = new Point(633, 243);
        preisInputControlL.Lohn = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlL.Margin = new Padding(3, 3, 3, 3);
        preisInputControlL.Name = "preisInputControlL";
        preisInputControlL.ReadOnly = true;
        preisInputControlL.Size = new Size(206, 98);
        preisInputControlL.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlL.TabIndex = 63;
        // 
        // preisInputControlN
        // 
        preisInputControlN.DecimalDigits = 3;
        preisInputControlN.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        preisInputControlN.Gesamt = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlN.Location = new Point(209, 432);
        preisInputControlN.Lohn = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlN.Margin = new Padding(3, 3, 3, 3);
        preisInputControlN.Name = "preisInputControlN";
        preisInputControlN.ReadOnly = true;
        preisInputControlN.Size = new Size(206, 98);
        preisInputControlN.Sonstiges = new decimal(new int[] { 0, 0, 0, 131072 });
        preisInputControlN.TabIndex = 64;
        // 
        // dataGridView
        // 
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToOrderColumns = true;
        dataGridView.AllowUserToResizeColumns = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView.Dock = DockStyle.Fill;
        dataGridView.EnableCompactMode = false;
        dataGridView.Location = new Point(0, 30);
        dataGridView.Margin = new Padding(0);
        dataGridView.MultiSelect = false;
        dataGridView.Name = "dataGridView";
        dataGridView.SelectedIndex = "";
        dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
        dataGridView.ShowCellToolTips = false;
        dataGridView.Size = new Size(933, 238);
        dataGridView.TabIndex = 0;
        dataGridView.VirtualMode = true;
        dataGridView.DeleteKeyPressed += dataGridView_DeleteKeyPressed;
        dataGridView.DragOperation += dataGridView_DragOperation;
        dataGridView.CellValidated += dataGridView_CellValidated;
        dataGridView.RowEnter += dataGridView_RowEnter;
        // 
        // tableLayoutPanelUpper
        // 
        tableLayoutPanelUpper.BackgroundImage = Properties.Resources.ava_7_kalkulation_A;
        tableLayoutPanelUpper.ColumnCount = 4;
        tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelUpper.Controls.Add(buttonNew, 0, 0);
        tableLayoutPanelUpper.Controls.Add(buttonCopy, 1, 0);
        tableLayoutPanelUpper.Controls.Add(buttonDelete, 2, 0);
        tableLayoutPanelUpper.Dock = DockStyle.Fill;
        tableLayoutPanelUpper.Location = new Point(0, 0);
        tableLayoutPanelUpper.Margin = new Padding(0);
        tableLayoutPanelUpper.Name = "tableLayoutPanelUpper";
        tableLayoutPanelUpper.RowCount = 1;
        tableLayoutPanelUpper.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelUpper.Size = new Size(933, 30);
        tableLayoutPanelUpper.TabIndex = 1;
        // 
        // buttonNew
        // 
        buttonNew.Location = new Point(4, 3);
        buttonNew.Margin = new Padding(3, 3, 3, 3);
        buttonNew.Name = "buttonNew";
        buttonNew.Anchor = AnchorStyles.Left;
        buttonNew.TabIndex = 0;
        buttonNew.Text = "Neu";
        buttonNew.UseVisualStyleBackColor = true;
        buttonNew.Click += buttonNew_Click;
        // 
        // buttonCopy
        // 
        buttonCopy.Location = new Point(109, 3);
        buttonCopy.Name = "buttonCopy";
        buttonCopy.Anchor = AnchorStyles.Left;
        buttonCopy.TabIndex = 1;
        buttonCopy.Text = "Kopieren";
        buttonCopy.UseVisualStyleBackColor = true;
        buttonCopy.Click += buttonCopy_Click;
        // 
        // buttonDelete
        // 
        buttonDelete.Location = new Point(215, 3);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.Anchor = AnchorStyles.Left;
        buttonDelete.TabIndex = 2;
        buttonDelete.Text = "Löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        // 
        // contextMenuStrip1
        // 
        contextMenuStrip1.ImageScalingSize = new Size(24, 24);
        contextMenuStrip1.Name = "contextMenuStrip1";
        contextMenuStrip1.Size = new Size(61, 4);
        // 
        // K6Control
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Margin = new Padding(3, 3, 3, 3);
        Name = "K6Control";
        Size = new Size(933, 808);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanelCosts.ResumeLayout(false);
        tableLayoutPanelCosts.PerformLayout();
        tableLayoutPanelDetails.ResumeLayout(false);
        tableLayoutPanelDetails.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
        tableLayoutPanelUpper.ResumeLayout(false);
        ResumeLayout(false);
    }

    private TableLayoutPanel tableLayoutPanel1;
    private AvaDataGridView dataGridView;
    private TableLayoutPanel tableLayoutPanelUpper;
    private AvaButton buttonNew;
    private AvaButton buttonCopy;
    private AvaButton buttonDelete;
    private TableLayoutPanel tableLayoutPanelDetails;
    private TableLayoutPanel tableLayoutPanelCosts;
    private SydanixPriceTextBox textBoxValueE;
    private Label labelMaterialkosten;
    private SydanixPercentTextBox textBoxValueISonstiges;
    private SydanixPercentTextBox textBoxValueILohn;
    private Label label37;
    private Label label38;
    private Label label27;
    private Label label16;
    private SydanixPercentTextBox textBoxValueF;
    private Label label10;
    private Label label11;
    private Label label1;
    private Label label2;
    private Label labelGesamtzuschlag;
    private SydanixPercentTextBox textBoxValueMSonstiges;
    private SydanixPercentTextBox textBoxValueMLohn;
    private Label label5;
    private Label label6;
    private ContextMenuStrip contextMenuStrip1;
    private CheckBox checkBoxK2RefLohn;
    private CheckBox checkBoxK2RefSonstiges;
    private KRefSelector kRefSelectorLohn;
    private KRefSelector kRefSelectorSonstiges;
    private Label label9;
    private Label label12;
    private SydanixNumberTextBox textBoxNummer;
    private SydanixTextBox textBoxBezeichnung;
    private Label label13;
    private SydanixTextBox textBoxEinheit;
    private SydanixPriceTextBox textBoxValueJSonstiges;
    private SydanixPriceTextBox textBoxValueJLohn;
    private Label label40;
    private Label label39;
    private SydanixPriceTextBox textBoxValueG;
    private Label label33;
    private Label label3;
    private Panel panel1;
    private Panel panel2;
    private PreisInputControl preisInputControlH;
    private PreisInputControl preisInputControlK;
    private PreisInputControl preisInputControlL;
    private PreisInputControl preisInputControlN;
}
