using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.LbUi;
using AVALibrary.PreistabelleUi;
using AVAUI.Properties;

namespace AVAUI.ImportExport
{
    partial class FormPreisImport
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreisImport));
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanelOptions = new TableLayoutPanel();
            preistabelleSelector = new PreistabelleSelector();
            lbSelector = new LbSelector();
            buttonLoadLast = new AvaButton();
            groupBoxPositionssaten = new GroupBox();
            tableLayoutPanelPositionsdaten = new TableLayoutPanel();
            radioButtonPreisanteil3 = new RadioButton();
            radioButtonPreisanteil1 = new RadioButton();
            radioButtonPreisanteil2 = new RadioButton();
            radioButtonPosNumber = new RadioButton();
            radioButtonEinheitspreis = new RadioButton();
            radioButtonKurztext = new RadioButton();
            groupBoxPreisIndex = new GroupBox();
            tableLayoutPanelPreisIndexContent = new TableLayoutPanel();
            preisIndexControl = new PreisIndexControl();
            checkBoxPreisindexInTable = new CheckBox();
            tableLayoutPanelPreisIndex = new TableLayoutPanel();
            radioButtonPreisindex1 = new RadioButton();
            radioButtonPreisindex2 = new RadioButton();
            radioButtonPreisindex3 = new RadioButton();
            radioButtonPreisindexE = new RadioButton();
            tableLayoutPanelIgnoreLines = new TableLayoutPanel();
            numericUpDownLinesToIgnore = new NumericUpDown();
            label1 = new Label();
            groupBoxKenndaten = new GroupBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            textBoxBieter = new SydanixTextBox();
            textBoxLv = new SydanixTextBox();
            textBoxProjekt = new SydanixTextBox();
            dataGridView = new AvaDataGridView();
            tableLayoutPanelActionBar = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            openFileDialog = new OpenFileDialog();
            backgroundWorkerPreisImport = new System.ComponentModel.BackgroundWorker();
            statusStripPreisImport = new StatusStrip();
            toolStripProgressBar = new ToolStripProgressBar();
            toolStripStatusLabel = new ToolStripStatusLabel();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelOptions.SuspendLayout();
            groupBoxPositionssaten.SuspendLayout();
            tableLayoutPanelPositionsdaten.SuspendLayout();
            groupBoxPreisIndex.SuspendLayout();
            tableLayoutPanelPreisIndexContent.SuspendLayout();
            tableLayoutPanelPreisIndex.SuspendLayout();
            tableLayoutPanelIgnoreLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLinesToIgnore).BeginInit();
            groupBoxKenndaten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanelActionBar.SuspendLayout();
            statusStripPreisImport.SuspendLayout();
            SuspendLayout();

            tableLayoutPanelMain.ColumnCount = 2;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 233F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelOptions, 1, 0);
            tableLayoutPanelMain.Controls.Add(dataGridView, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelActionBar, 1, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelMain.Size = new Size(933, 738);
            tableLayoutPanelMain.TabIndex = 17;

            tableLayoutPanelOptions.ColumnCount = 1;
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOptions.Controls.Add(preistabelleSelector, 0, 3);
            tableLayoutPanelOptions.Controls.Add(lbSelector, 0, 2);
            tableLayoutPanelOptions.Controls.Add(buttonLoadLast, 0, 0);
            tableLayoutPanelOptions.Controls.Add(groupBoxPositionssaten, 0, 5);
            tableLayoutPanelOptions.Controls.Add(groupBoxPreisIndex, 0, 6);
            tableLayoutPanelOptions.Controls.Add(tableLayoutPanelIgnoreLines, 0, 1);
            tableLayoutPanelOptions.Controls.Add(groupBoxKenndaten, 0, 4);
            tableLayoutPanelOptions.Dock = DockStyle.Fill;
            tableLayoutPanelOptions.Location = new Point(700, 0);
            tableLayoutPanelOptions.Margin = new Padding(0);
            tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            tableLayoutPanelOptions.RowCount = 7;
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 115F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 201F));
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelOptions.Size = new Size(233, 703);
            tableLayoutPanelOptions.TabIndex = 15;

            preistabelleSelector.AllowCreateNew = false;
            preistabelleSelector.Dock = DockStyle.Fill;
            preistabelleSelector.Location = new Point(4, 100);
            preistabelleSelector.Margin = new Padding(3, 3, 3, 3);
            preistabelleSelector.Name = "preistabelleSelector";
            preistabelleSelector.Size = new Size(225, 25);
            preistabelleSelector.TabIndex = 20;
            preistabelleSelector.Value = null;

            lbSelector.Dock = DockStyle.Fill;
            lbSelector.Location = new Point(4, 69);
            lbSelector.Margin = new Padding(3, 3, 3, 3);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = LbSelector.LbSelectorMode.Default;
            lbSelector.Size = new Size(225, 24);
            lbSelector.TabIndex = 17;

            buttonLoadLast.Enabled = false;
            buttonLoadLast.Location = new Point(4, 3);
            buttonLoadLast.Margin = new Padding(3, 3, 3, 3);
            buttonLoadLast.Name = "buttonLoadLast";
            buttonLoadLast.Role = ButtonRole.Secondary;
            buttonLoadLast.Anchor = AnchorStyles.Left;
            buttonLoadLast.TabIndex = 19;
            buttonLoadLast.Text = "Letzte Einstellung laden";
            buttonLoadLast.UseVisualStyleBackColor = true;
            buttonLoadLast.Click += buttonLoadLast_Click;

            groupBoxPositionssaten.Controls.Add(tableLayoutPanelPositionsdaten);
            groupBoxPositionssaten.Dock = DockStyle.Fill;
            groupBoxPositionssaten.Location = new Point(4, 246);
            groupBoxPositionssaten.Margin = new Padding(3, 3, 3, 3);
            groupBoxPositionssaten.Name = "groupBoxPositionssaten";
            groupBoxPositionssaten.Padding = new Padding(4, 3, 4, 3);
            groupBoxPositionssaten.Size = new Size(225, 192);
            groupBoxPositionssaten.TabIndex = 8;
            groupBoxPositionssaten.TabStop = false;
            groupBoxPositionssaten.Text = "Positionsdaten";

            tableLayoutPanelPositionsdaten.ColumnCount = 1;
            tableLayoutPanelPositionsdaten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPreisanteil3, 0, 5);
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPreisanteil1, 0, 3);
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPreisanteil2, 0, 4);
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPosNumber, 0, 0);
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonEinheitspreis, 0, 2);
            tableLayoutPanelPositionsdaten.Controls.Add(radioButtonKurztext, 0, 1);
            tableLayoutPanelPositionsdaten.Dock = DockStyle.Fill;
            tableLayoutPanelPositionsdaten.Location = new Point(4, 18);
            tableLayoutPanelPositionsdaten.Margin = new Padding(0);
            tableLayoutPanelPositionsdaten.Name = "tableLayoutPanelPositionsdaten";
            tableLayoutPanelPositionsdaten.RowCount = 6;
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPositionsdaten.Size = new Size(219, 166);
            tableLayoutPanelPositionsdaten.TabIndex = 8;

            radioButtonPreisanteil3.AutoSize = true;
            radioButtonPreisanteil3.Location = new Point(4, 143);
            radioButtonPreisanteil3.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil3.Name = "radioButtonPreisanteil3";
            radioButtonPreisanteil3.Size = new Size(88, 19);
            radioButtonPreisanteil3.TabIndex = 8;
            radioButtonPreisanteil3.TabStop = true;
            radioButtonPreisanteil3.Text = "Preisanteil 3";
            radioButtonPreisanteil3.UseVisualStyleBackColor = true;
            radioButtonPreisanteil3.Click += radioButton_Clicked;

            radioButtonPreisanteil1.AutoSize = true;
            radioButtonPreisanteil1.Location = new Point(4, 87);
            radioButtonPreisanteil1.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil1.Name = "radioButtonPreisanteil1";
            radioButtonPreisanteil1.Size = new Size(88, 19);
            radioButtonPreisanteil1.TabIndex = 8;
            radioButtonPreisanteil1.TabStop = true;
            radioButtonPreisanteil1.Text = "Preisanteil 1";
            radioButtonPreisanteil1.UseVisualStyleBackColor = true;
            radioButtonPreisanteil1.Click += radioButton_Clicked;

            radioButtonPreisanteil2.AutoSize = true;
            radioButtonPreisanteil2.Location = new Point(4, 115);
            radioButtonPreisanteil2.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisanteil2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisanteil2.Name = "radioButtonPreisanteil2";
            radioButtonPreisanteil2.Size = new Size(88, 19);
            radioButtonPreisanteil2.TabIndex = 8;
            radioButtonPreisanteil2.TabStop = true;
            radioButtonPreisanteil2.Text = "Preisanteil 2";
            radioButtonPreisanteil2.UseVisualStyleBackColor = true;
            radioButtonPreisanteil2.Click += radioButton_Clicked;

            radioButtonPosNumber.AutoSize = true;
            radioButtonPosNumber.Location = new Point(4, 3);
            radioButtonPosNumber.Margin = new Padding(3, 0, 3, 0);
            radioButtonPosNumber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPosNumber.Name = "radioButtonPosNumber";
            radioButtonPosNumber.Size = new Size(119, 19);
            radioButtonPosNumber.TabIndex = 0;
            radioButtonPosNumber.TabStop = true;
            radioButtonPosNumber.Text = "Positionsnummer";
            radioButtonPosNumber.UseVisualStyleBackColor = true;
            radioButtonPosNumber.Click += radioButton_Clicked;

            radioButtonEinheitspreis.AutoSize = true;
            radioButtonEinheitspreis.Location = new Point(4, 59);
            radioButtonEinheitspreis.Margin = new Padding(3, 0, 3, 0);
            radioButtonEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonEinheitspreis.Name = "radioButtonEinheitspreis";
            radioButtonEinheitspreis.Size = new Size(91, 19);
            radioButtonEinheitspreis.TabIndex = 1;
            radioButtonEinheitspreis.TabStop = true;
            radioButtonEinheitspreis.Text = Resources.EinheitspreisDefault;
            radioButtonEinheitspreis.UseVisualStyleBackColor = true;
            radioButtonEinheitspreis.Click += radioButton_Clicked;

            radioButtonKurztext.AutoSize = true;
            radioButtonKurztext.Location = new Point(4, 31);
            radioButtonKurztext.Margin = new Padding(3, 0, 3, 0);
            radioButtonKurztext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonKurztext.Name = "radioButtonKurztext";
            radioButtonKurztext.Size = new Size(68, 19);
            radioButtonKurztext.TabIndex = 0;
            radioButtonKurztext.TabStop = true;
            radioButtonKurztext.Text = "Kurztext";
            radioButtonKurztext.UseVisualStyleBackColor = true;
            radioButtonKurztext.Click += radioButton_Clicked;

            groupBoxPreisIndex.Controls.Add(tableLayoutPanelPreisIndexContent);
            groupBoxPreisIndex.Dock = DockStyle.Fill;
            groupBoxPreisIndex.Location = new Point(4, 447);
            groupBoxPreisIndex.Margin = new Padding(3, 3, 3, 3);
            groupBoxPreisIndex.Name = "groupBoxPreisIndex";
            groupBoxPreisIndex.Padding = new Padding(4, 3, 4, 3);
            groupBoxPreisIndex.Size = new Size(225, 252);
            groupBoxPreisIndex.TabIndex = 23;
            groupBoxPreisIndex.TabStop = false;
            groupBoxPreisIndex.Text = "Preisindex";

            tableLayoutPanelPreisIndexContent.ColumnCount = 1;
            tableLayoutPanelPreisIndexContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPreisIndexContent.Controls.Add(preisIndexControl, 0, 0);
            tableLayoutPanelPreisIndexContent.Controls.Add(checkBoxPreisindexInTable, 0, 1);
            tableLayoutPanelPreisIndexContent.Controls.Add(tableLayoutPanelPreisIndex, 0, 2);
            tableLayoutPanelPreisIndexContent.Dock = DockStyle.Fill;
            tableLayoutPanelPreisIndexContent.Margin = new Padding(0);
            tableLayoutPanelPreisIndexContent.Name = "tableLayoutPanelPreisIndexContent";
            tableLayoutPanelPreisIndexContent.RowCount = 3;
            tableLayoutPanelPreisIndexContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 66F));
            tableLayoutPanelPreisIndexContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPreisIndexContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelPreisIndexContent.TabIndex = 0;

            preisIndexControl.Dock = DockStyle.Fill;
            preisIndexControl.Location = new Point(8, 22);
            preisIndexControl.Margin = new Padding(5, 3, 5, 3);
            preisIndexControl.Name = "preisIndexControl";
            preisIndexControl.Size = new Size(211, 59);
            preisIndexControl.TabIndex = 2;
            preisIndexControl.Value = (PreisIndex)resources.GetObject("preisIndexControl.Value");

            checkBoxPreisindexInTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPreisindexInTable.AutoSize = true;
            checkBoxPreisindexInTable.Location = new Point(7, 104);
            checkBoxPreisindexInTable.Margin = new Padding(3, 0, 3, 0);
            checkBoxPreisindexInTable.Name = "checkBoxPreisindexInTable";
            checkBoxPreisindexInTable.Size = new Size(132, 19);
            checkBoxPreisindexInTable.TabIndex = 1;
            checkBoxPreisindexInTable.Text = "Preisindex in Tabelle";
            checkBoxPreisindexInTable.UseVisualStyleBackColor = true;
            checkBoxPreisindexInTable.CheckedChanged += checkBoxPreisindexInTable_CheckedChanged;

            tableLayoutPanelPreisIndex.ColumnCount = 1;
            tableLayoutPanelPreisIndex.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPreisIndex.Controls.Add(radioButtonPreisindex1, 0, 1);
            tableLayoutPanelPreisIndex.Controls.Add(radioButtonPreisindex2, 0, 2);
            tableLayoutPanelPreisIndex.Controls.Add(radioButtonPreisindex3, 0, 3);
            tableLayoutPanelPreisIndex.Controls.Add(radioButtonPreisindexE, 0, 0);
            tableLayoutPanelPreisIndex.Enabled = false;
            tableLayoutPanelPreisIndex.Dock = DockStyle.Fill;
            tableLayoutPanelPreisIndex.Location = new Point(14, 130);
            tableLayoutPanelPreisIndex.Margin = new Padding(0);
            tableLayoutPanelPreisIndex.Name = "tableLayoutPanelPreisIndex";
            tableLayoutPanelPreisIndex.RowCount = 5;
            tableLayoutPanelPreisIndex.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPreisIndex.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPreisIndex.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPreisIndex.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPreisIndex.RowStyles.Add(new RowStyle(SizeType.Absolute, 58F));
            tableLayoutPanelPreisIndex.Size = new Size(187, 117);
            tableLayoutPanelPreisIndex.TabIndex = 0;

            radioButtonPreisindex1.AutoSize = true;
            radioButtonPreisindex1.Location = new Point(4, 31);
            radioButtonPreisindex1.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisindex1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisindex1.Name = "radioButtonPreisindex1";
            radioButtonPreisindex1.Size = new Size(163, 19);
            radioButtonPreisindex1.TabIndex = 0;
            radioButtonPreisindex1.Text = "Preisindex für Preisanteil 1";
            radioButtonPreisindex1.UseVisualStyleBackColor = true;
            radioButtonPreisindex1.Click += radioButton_Clicked;

            radioButtonPreisindex2.AutoSize = true;
            radioButtonPreisindex2.Location = new Point(4, 59);
            radioButtonPreisindex2.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisindex2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisindex2.Name = "radioButtonPreisindex2";
            radioButtonPreisindex2.Size = new Size(163, 19);
            radioButtonPreisindex2.TabIndex = 0;
            radioButtonPreisindex2.Text = "Preisindex für Preisanteil 2";
            radioButtonPreisindex2.UseVisualStyleBackColor = true;
            radioButtonPreisindex2.Click += radioButton_Clicked;

            radioButtonPreisindex3.AutoSize = true;
            radioButtonPreisindex3.Location = new Point(4, 87);
            radioButtonPreisindex3.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisindex3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisindex3.Name = "radioButtonPreisindex3";
            radioButtonPreisindex3.Size = new Size(163, 19);
            radioButtonPreisindex3.TabIndex = 0;
            radioButtonPreisindex3.Text = "Preisindex für Preisanteil 3";
            radioButtonPreisindex3.UseVisualStyleBackColor = true;
            radioButtonPreisindex3.Click += radioButton_Clicked;

            radioButtonPreisindexE.AutoSize = true;
            radioButtonPreisindexE.Location = new Point(4, 3);
            radioButtonPreisindexE.Margin = new Padding(3, 0, 3, 0);
            radioButtonPreisindexE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPreisindexE.Name = "radioButtonPreisindexE";
            radioButtonPreisindexE.Size = new Size(144, 19);
            radioButtonPreisindexE.TabIndex = 0;
            radioButtonPreisindexE.Text = "Preisindex (Allgemein)";
            radioButtonPreisindexE.UseVisualStyleBackColor = true;
            radioButtonPreisindexE.Click += radioButton_Clicked;

            tableLayoutPanelIgnoreLines.AutoSize = true;
            tableLayoutPanelIgnoreLines.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelIgnoreLines.ColumnCount = 2;
            tableLayoutPanelIgnoreLines.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelIgnoreLines.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanelIgnoreLines.Controls.Add(numericUpDownLinesToIgnore, 1, 0);
            tableLayoutPanelIgnoreLines.Controls.Add(label1, 0, 0);
            tableLayoutPanelIgnoreLines.Dock = DockStyle.Fill;
            tableLayoutPanelIgnoreLines.Location = new Point(0, 35);
            tableLayoutPanelIgnoreLines.Margin = new Padding(0);
            tableLayoutPanelIgnoreLines.Name = "tableLayoutPanelIgnoreLines";
            tableLayoutPanelIgnoreLines.RowCount = 1;
            tableLayoutPanelIgnoreLines.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelIgnoreLines.Size = new Size(233, 31);
            tableLayoutPanelIgnoreLines.TabIndex = 16;

            numericUpDownLinesToIgnore.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownLinesToIgnore.Location = new Point(179, 3);
            numericUpDownLinesToIgnore.Margin = new Padding(3, 3, 3, 3);
            numericUpDownLinesToIgnore.Name = "numericUpDownLinesToIgnore";
            numericUpDownLinesToIgnore.Size = new Size(50, 23);
            numericUpDownLinesToIgnore.TabIndex = 9;
            numericUpDownLinesToIgnore.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownLinesToIgnore.ValueChanged += numericUpDownLinesToIgnore_ValueChanged;

            label1.Anchor = AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(57, 6);
            label1.Margin = new Padding(3);
            label1.Name = "label1";
            label1.Size = new Size(114, 15);
            label1.TabIndex = 10;
            label1.Text = "Zeilen zu ignorieren:";

            groupBoxKenndaten.Controls.Add(label4);
            groupBoxKenndaten.Controls.Add(label3);
            groupBoxKenndaten.Controls.Add(label2);
            groupBoxKenndaten.Controls.Add(textBoxBieter);
            groupBoxKenndaten.Controls.Add(textBoxLv);
            groupBoxKenndaten.Controls.Add(textBoxProjekt);
            groupBoxKenndaten.Dock = DockStyle.Fill;
            groupBoxKenndaten.Location = new Point(4, 131);
            groupBoxKenndaten.Margin = new Padding(3, 3, 3, 3);
            groupBoxKenndaten.Name = "groupBoxKenndaten";
            groupBoxKenndaten.Padding = new Padding(4, 3, 4, 3);
            groupBoxKenndaten.Size = new Size(225, 109);
            groupBoxKenndaten.TabIndex = 24;
            groupBoxKenndaten.TabStop = false;
            groupBoxKenndaten.Text = "Kenndaten";

            label4.AutoSize = true;
            label4.Location = new Point(10, 87);
            label4.Margin = new Padding(3, 0, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(37, 15);
            label4.TabIndex = 5;
            label4.Text = "Bieter";

            label3.AutoSize = true;
            label3.Location = new Point(5, 22);
            label3.Margin = new Padding(3, 0, 3, 0);
            label3.Name = "label3";
            label3.Size = new Size(44, 15);
            label3.TabIndex = 4;
            label3.Text = "Projekt";

            label2.AutoSize = true;
            label2.Location = new Point(14, 57);
            label2.Margin = new Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new Size(19, 15);
            label2.TabIndex = 3;
            label2.Text = "LV";

            textBoxBieter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxBieter.Location = new Point(61, 78);
            textBoxBieter.Margin = new Padding(3, 3, 3, 3);
            textBoxBieter.Name = "textBoxBieter";
            textBoxBieter.Size = new Size(158, 24);
            textBoxBieter.TabIndex = 2;

            textBoxLv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxLv.Location = new Point(61, 48);
            textBoxLv.Margin = new Padding(3, 3, 3, 3);
            textBoxLv.Name = "textBoxLv";
            textBoxLv.Size = new Size(158, 24);
            textBoxLv.TabIndex = 1;

            textBoxProjekt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxProjekt.Location = new Point(61, 18);
            textBoxProjekt.Margin = new Padding(3, 3, 3, 3);
            textBoxProjekt.Name = "textBoxProjekt";
            textBoxProjekt.Size = new Size(158, 24);
            textBoxProjekt.TabIndex = 0;

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(4, 3);
            dataGridView.Margin = new Padding(3, 3, 3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = 24;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.CellSelect;
            dataGridView.ShowCellToolTips = false;
            tableLayoutPanelMain.SetRowSpan(dataGridView, 2);
            dataGridView.Size = new Size(692, 732);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            dataGridView.DataBindingComplete += dataGridView_DataBindingComplete;

            tableLayoutPanelActionBar.AutoSize = true;
            tableLayoutPanelActionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelActionBar.ColumnCount = 3;
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOkay, 1, 0);
            tableLayoutPanelActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new Point(700, 705);
            tableLayoutPanelActionBar.Margin = new Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelActionBar.Size = new Size(233, 33);
            tableLayoutPanelActionBar.TabIndex = 17;

            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(813, 3);
            buttonCancel.Margin = new Padding(3, 3, 3, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 16;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;

            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(689, 3);
            buttonOkay.Margin = new Padding(3, 3, 3, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 7;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOK_Click;

            openFileDialog.Filter = "Excel - Spreadsheet (*.xls(x))|*.xls;*.xlsx;";
            openFileDialog.Title = "Preise einlesen...";

            backgroundWorkerPreisImport.WorkerReportsProgress = true;
            backgroundWorkerPreisImport.WorkerSupportsCancellation = true;
            backgroundWorkerPreisImport.DoWork += backgroundWorkerPreisImport_DoWork;
            backgroundWorkerPreisImport.ProgressChanged += backgroundWorkerPreisImport_ProgressChanged;
            backgroundWorkerPreisImport.RunWorkerCompleted += backgroundWorkerPreisImport_RunWorkerCompleted;

            statusStripPreisImport.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
            statusStripPreisImport.Location = new Point(0, 738);
            statusStripPreisImport.Name = "statusStripPreisImport";
            statusStripPreisImport.Padding = new Padding(1, 0, 16, 0);
            statusStripPreisImport.Size = new Size(933, 24);
            statusStripPreisImport.TabIndex = 18;
            statusStripPreisImport.Text = "statusStrip1";

            toolStripProgressBar.BackColor = Color.Green;
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new Size(117, 18);
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;

            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new Size(63, 19);
            toolStripStatusLabel.Text = "SYDANIX - AVA";

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(933, 762);
            Controls.Add(tableLayoutPanelMain);
            Controls.Add(statusStripPreisImport);
            Margin = new Padding(3, 3, 3, 3);
            Name = "FormPreisImport";
            Text = "Preise in Preistabelle importieren";
            Load += FormPreisImport_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelOptions.ResumeLayout(false);
            groupBoxPositionssaten.ResumeLayout(false);
            tableLayoutPanelPositionsdaten.ResumeLayout(false);
            tableLayoutPanelPositionsdaten.PerformLayout();
            groupBoxPreisIndex.ResumeLayout(false);
            groupBoxPreisIndex.PerformLayout();
            tableLayoutPanelPreisIndexContent.ResumeLayout(false);
            tableLayoutPanelPreisIndexContent.PerformLayout();
            tableLayoutPanelPreisIndex.ResumeLayout(false);
            tableLayoutPanelPreisIndex.PerformLayout();
            tableLayoutPanelIgnoreLines.ResumeLayout(false);
            tableLayoutPanelIgnoreLines.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownLinesToIgnore).EndInit();
            groupBoxKenndaten.ResumeLayout(false);
            groupBoxKenndaten.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanelActionBar.ResumeLayout(false);
            statusStripPreisImport.ResumeLayout(false);
            statusStripPreisImport.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelOptions;
        private GroupBox groupBoxPositionssaten;
        private TableLayoutPanel tableLayoutPanelPositionsdaten;
        private RadioButton radioButtonPosNumber;
        private LbSelector lbSelector;
        private TableLayoutPanel tableLayoutPanelIgnoreLines;
        private NumericUpDown numericUpDownLinesToIgnore;
        private Label label1;
        private AvaButton buttonLoadLast;
        private AvaDataGridView dataGridView;
        private TableLayoutPanel tableLayoutPanelActionBar;
        private AvaButton buttonCancel;
        private AvaButton buttonOkay;
        private RadioButton radioButtonEinheitspreis;
        private RadioButton radioButtonPreisanteil1;
        private RadioButton radioButtonPreisanteil3;
        private OpenFileDialog openFileDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPreisImport;
        private RadioButton radioButtonKurztext;
        private PreistabelleSelector preistabelleSelector;
        private StatusStrip statusStripPreisImport;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        private RadioButton radioButtonPreisanteil2;
        private GroupBox groupBoxPreisIndex;
        private TableLayoutPanel tableLayoutPanelPreisIndexContent;
        private TableLayoutPanel tableLayoutPanelPreisIndex;
        private RadioButton radioButtonPreisindex1;
        private RadioButton radioButtonPreisindex2;
        private RadioButton radioButtonPreisindex3;
        private RadioButton radioButtonPreisindexE;
        private GroupBox groupBoxKenndaten;
        private Label label4;
        private Label label3;
        private Label label2;
        private SydanixTextBox textBoxBieter;
        private SydanixTextBox textBoxLv;
        private SydanixTextBox textBoxProjekt;
        private CheckBox checkBoxPreisindexInTable;
        private PreisIndexControl preisIndexControl;
    }
}
