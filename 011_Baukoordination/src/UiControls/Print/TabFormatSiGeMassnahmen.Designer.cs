using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabFormat.Components;

namespace Baukoordination.UiControls.Print;

partial class TabFormatSiGeMassnahmen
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
        tableLayoutPanelMain = new TableLayoutPanel();
        tableLayoutPanelLeftCol = new TableLayoutPanel();
        tableLayoutPanelRightCol = new TableLayoutPanel();
        tableLayoutPanelTopOptions = new TableLayoutPanel();
        groupBoxTextFormat = new GroupBox();
        fontControl = new FontControl();
        checkBoxStichwortGrossbuchstaben = new CheckBox();
        groupBoxTextblockLinks = new GroupBox();
        tableLayoutPanelTextBlockLinks = new TableLayoutPanel();
        labelMmTextblockLinks = new Label();
        textBoxEinzugLinks = new SydanixMengenTextBox();
        radioButtonEinzugLinksManuel = new RadioButton();
        radioButtonEinzugLinksAusrichten = new RadioButton();
        groupBoxTextblockRechts = new GroupBox();
        tableLayoutPanelTextBlockRechts = new TableLayoutPanel();
        labelMmTextblockRechts = new Label();
        textBoxEinzugRechts = new SydanixMengenTextBox();
        radioButtonEinzugRechtsManuel = new RadioButton();
        groupBoxSeitenumbruch = new GroupBox();
        tableLayoutPanelPageBreak = new TableLayoutPanel();
        checkBoxGeschuetzterSeitenumbruch = new CheckBox();
        checkBoxPageBreakLeistung = new CheckBox();
        checkBoxPageBreakGefaehrdung = new CheckBox();
        groupBoxSpaltenbreiten = new GroupBox();
        tableLayoutPanelColWidths = new TableLayoutPanel();
        checkBoxAutoCalcWidth = new CheckBox();
        labelStichwort = new Label();
        textBoxStichwort = new SydanixMengenTextBox();
        labelMmStichwort = new Label();
        labelBestimmungen = new Label();
        textBoxBestimmungen = new SydanixMengenTextBox();
        labelMmBestimmungen = new Label();
        labelLvPositionen = new Label();
        textBoxLvPositionen = new SydanixMengenTextBox();
        labelMmLvPositionen = new Label();
        labelUnterlagen = new Label();
        textBoxUnterlagen = new SydanixMengenTextBox();
        labelMmUnterlagen = new Label();
        labelHinweis = new Label();
        textBoxHinweise = new SydanixMengenTextBox();
        labelMmHinweis = new Label();
        labelVerantwortlich = new Label();
        textBoxVerantwortlich = new SydanixMengenTextBox();
        labelMmVerantwortlich = new Label();
        labelBetrGewerke = new Label();
        labelMmBetrGewerke = new Label();
        labelBetrFirma = new Label();
        labelMmBetrFirma = new Label();
        labelBetrBetroffenheit = new Label();
        labelMmBetrBetroffenheit = new Label();
        textBoxBetrGewerke = new SydanixMengenTextBox();
        textBoxBetrFirma = new SydanixMengenTextBox();
        textBoxBetrBetroffenheit = new SydanixMengenTextBox();
        labelZeitraum = new Label();
        textBoxZeitraum = new SydanixMengenTextBox();
        labelMmZeitraum = new Label();
        checkBoxPrintBetroffenheitExtraTable = new CheckBox();
        groupBoxLayout = new GroupBox();
        tableLayoutPanelLayout = new TableLayoutPanel();
        radioButtonVertikal = new RadioButton();
        radioButtonHorizontal = new RadioButton();
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelLeftCol.SuspendLayout();
        tableLayoutPanelRightCol.SuspendLayout();
        tableLayoutPanelTopOptions.SuspendLayout();
        groupBoxTextFormat.SuspendLayout();
        groupBoxTextblockLinks.SuspendLayout();
        tableLayoutPanelTextBlockLinks.SuspendLayout();
        groupBoxTextblockRechts.SuspendLayout();
        tableLayoutPanelTextBlockRechts.SuspendLayout();
        groupBoxSeitenumbruch.SuspendLayout();
        tableLayoutPanelPageBreak.SuspendLayout();
        groupBoxSpaltenbreiten.SuspendLayout();
        tableLayoutPanelColWidths.SuspendLayout();
        groupBoxLayout.SuspendLayout();
        tableLayoutPanelLayout.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 2;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 305F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 1, 0);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMain.Margin = new Padding(0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 1;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(724, 648);
        tableLayoutPanelMain.TabIndex = 36;
        // 
        // tableLayoutPanelLeftCol
        // 
        tableLayoutPanelLeftCol.ColumnCount = 1;
        tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
        tableLayoutPanelLeftCol.Controls.Add(checkBoxStichwortGrossbuchstaben, 0, 1);
        tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
        tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelLeftCol.Margin = new Padding(0);
        tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        tableLayoutPanelLeftCol.RowCount = 2;
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelLeftCol.Size = new System.Drawing.Size(305, 648);
        tableLayoutPanelLeftCol.TabIndex = 0;
        // 
        // tableLayoutPanelRightCol
        // 
        tableLayoutPanelRightCol.ColumnCount = 1;
        tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Controls.Add(tableLayoutPanelTopOptions, 0, 0);
        tableLayoutPanelRightCol.Controls.Add(groupBoxTextblockLinks, 0, 1);
        tableLayoutPanelRightCol.Controls.Add(groupBoxTextblockRechts, 0, 2);
        tableLayoutPanelRightCol.Controls.Add(groupBoxSpaltenbreiten, 0, 3);
        tableLayoutPanelRightCol.Dock = DockStyle.Fill;
        tableLayoutPanelRightCol.Location = new System.Drawing.Point(305, 0);
        tableLayoutPanelRightCol.Margin = new Padding(0);
        tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        tableLayoutPanelRightCol.RowCount = 4;
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 88F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 62F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Size = new System.Drawing.Size(419, 648);
        tableLayoutPanelRightCol.TabIndex = 1;
        // 
        // tableLayoutPanelTopOptions
        // 
        tableLayoutPanelTopOptions.ColumnCount = 2;
        tableLayoutPanelTopOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
        tableLayoutPanelTopOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
        tableLayoutPanelTopOptions.Controls.Add(groupBoxLayout, 0, 0);
        tableLayoutPanelTopOptions.Controls.Add(groupBoxSeitenumbruch, 1, 0);
        tableLayoutPanelTopOptions.Dock = DockStyle.Fill;
        tableLayoutPanelTopOptions.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelTopOptions.Margin = new Padding(0);
        tableLayoutPanelTopOptions.Name = "tableLayoutPanelTopOptions";
        tableLayoutPanelTopOptions.RowCount = 1;
        tableLayoutPanelTopOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelTopOptions.Size = new System.Drawing.Size(419, 110);
        tableLayoutPanelTopOptions.TabIndex = 0;
        // 
        // groupBoxTextFormat
        // 
        groupBoxTextFormat.Controls.Add(fontControl);
        groupBoxTextFormat.Dock = DockStyle.Fill;
        groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxTextFormat.Location = new System.Drawing.Point(3, 3);
        groupBoxTextFormat.Name = "groupBoxTextFormat";
        groupBoxTextFormat.Padding = new Padding(3);
        groupBoxTextFormat.Size = new System.Drawing.Size(299, 616);
        groupBoxTextFormat.TabIndex = 24;
        groupBoxTextFormat.TabStop = false;
        groupBoxTextFormat.Text = "Textformatierung";
        // 
        // fontControl
        // 
        fontControl.Dock = DockStyle.Fill;
        fontControl.Location = new System.Drawing.Point(3, 20);
        fontControl.Margin = new Padding(0);
        fontControl.Name = "fontControl";
        fontControl.Size = new System.Drawing.Size(293, 593);
        fontControl.TabIndex = 0;
        // 
        // checkBoxStichwortGrossbuchstaben
        // 
        checkBoxStichwortGrossbuchstaben.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxStichwortGrossbuchstaben.AutoSize = true;
        checkBoxStichwortGrossbuchstaben.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxStichwortGrossbuchstaben.Location = new System.Drawing.Point(3, 622);
        checkBoxStichwortGrossbuchstaben.Margin = new Padding(3, 0, 3, 0);
        checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
        checkBoxStichwortGrossbuchstaben.Size = new System.Drawing.Size(186, 26);
        checkBoxStichwortGrossbuchstaben.TabIndex = 4;
        checkBoxStichwortGrossbuchstaben.Text = "Stichworte in Großbuchstaben";
        checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
        // 
        // groupBoxTextblockLinks
        // 
        groupBoxTextblockLinks.Controls.Add(tableLayoutPanelTextBlockLinks);
        groupBoxTextblockLinks.Dock = DockStyle.Fill;
        groupBoxTextblockLinks.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxTextblockLinks.Location = new System.Drawing.Point(3, 113);
        groupBoxTextblockLinks.Name = "groupBoxTextblockLinks";
        groupBoxTextblockLinks.Padding = new Padding(3);
        groupBoxTextblockLinks.Size = new System.Drawing.Size(413, 82);
        groupBoxTextblockLinks.TabIndex = 31;
        groupBoxTextblockLinks.TabStop = false;
        groupBoxTextblockLinks.Text = "Textblock + Tabellen Einzug links";
        // 
        // tableLayoutPanelTextBlockLinks
        // 
        tableLayoutPanelTextBlockLinks.ColumnCount = 3;
        tableLayoutPanelTextBlockLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelTextBlockLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76F));
        tableLayoutPanelTextBlockLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
        tableLayoutPanelTextBlockLinks.Controls.Add(labelMmTextblockLinks, 2, 1);
        tableLayoutPanelTextBlockLinks.Controls.Add(textBoxEinzugLinks, 1, 1);
        tableLayoutPanelTextBlockLinks.Controls.Add(radioButtonEinzugLinksManuel, 0, 1);
        tableLayoutPanelTextBlockLinks.Controls.Add(radioButtonEinzugLinksAusrichten, 0, 0);
        tableLayoutPanelTextBlockLinks.Dock = DockStyle.Fill;
        tableLayoutPanelTextBlockLinks.Location = new System.Drawing.Point(3, 20);
        tableLayoutPanelTextBlockLinks.Margin = new Padding(0);
        tableLayoutPanelTextBlockLinks.Name = "tableLayoutPanelTextBlockLinks";
        tableLayoutPanelTextBlockLinks.RowCount = 2;
        tableLayoutPanelTextBlockLinks.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelTextBlockLinks.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTextBlockLinks.Size = new System.Drawing.Size(407, 59);
        tableLayoutPanelTextBlockLinks.TabIndex = 21;
        // 
        // labelMmTextblockLinks
        // 
        labelMmTextblockLinks.AutoSize = true;
        labelMmTextblockLinks.Dock = DockStyle.Fill;
        labelMmTextblockLinks.Location = new System.Drawing.Point(214, 24);
        labelMmTextblockLinks.Margin = new Padding(3, 0, 3, 0);
        labelMmTextblockLinks.Name = "labelMmTextblockLinks";
        labelMmTextblockLinks.Size = new System.Drawing.Size(33, 29);
        labelMmTextblockLinks.TabIndex = 36;
        labelMmTextblockLinks.Text = "[cm]";
        labelMmTextblockLinks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxEinzugLinks
        // 
        textBoxEinzugLinks.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxEinzugLinks.DecimalDigits = 2;
        textBoxEinzugLinks.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxEinzugLinks.DelayedTextChangedTimeout = 3000;
        textBoxEinzugLinks.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinzugLinks.Enabled = false;
        textBoxEinzugLinks.InputMask = TextBoxInputMask.None;
        textBoxEinzugLinks.Location = new System.Drawing.Point(138, 27);
        textBoxEinzugLinks.Margin = new Padding(3);
        textBoxEinzugLinks.MaxLength = 5;
        textBoxEinzugLinks.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugLinks.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugLinks.Name = "textBoxEinzugLinks";
        textBoxEinzugLinks.TabIndex = 17;
        // 
        // radioButtonEinzugLinksManuel
        // 
        radioButtonEinzugLinksManuel.AutoSize = true;
        radioButtonEinzugLinksManuel.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonEinzugLinksManuel.Location = new System.Drawing.Point(4, 27);
        radioButtonEinzugLinksManuel.Margin = new Padding(3, 2, 3, 2);
        radioButtonEinzugLinksManuel.Anchor = AnchorStyles.Left;
        radioButtonEinzugLinksManuel.Name = "radioButtonEinzugLinksManuel";
        radioButtonEinzugLinksManuel.Size = new System.Drawing.Size(116, 19);
        radioButtonEinzugLinksManuel.TabIndex = 20;
        radioButtonEinzugLinksManuel.Text = "manueller Einzug";
        radioButtonEinzugLinksManuel.UseVisualStyleBackColor = true;
        radioButtonEinzugLinksManuel.CheckedChanged += radioButtonEinzugLinksManuel_CheckedChanged;
        // 
        // radioButtonEinzugLinksAusrichten
        // 
        radioButtonEinzugLinksAusrichten.AutoSize = true;
        tableLayoutPanelTextBlockLinks.SetColumnSpan(radioButtonEinzugLinksAusrichten, 3);
        radioButtonEinzugLinksAusrichten.Checked = true;
        radioButtonEinzugLinksAusrichten.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonEinzugLinksAusrichten.Location = new System.Drawing.Point(4, 3);
        radioButtonEinzugLinksAusrichten.Margin = new Padding(3, 0, 3, 0);
        radioButtonEinzugLinksAusrichten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonEinzugLinksAusrichten.Name = "radioButtonEinzugLinksAusrichten";
        radioButtonEinzugLinksAusrichten.Size = new System.Drawing.Size(149, 18);
        radioButtonEinzugLinksAusrichten.TabIndex = 19;
        radioButtonEinzugLinksAusrichten.TabStop = true;
        radioButtonEinzugLinksAusrichten.Text = "an Stichwort ausrichten";
        radioButtonEinzugLinksAusrichten.UseVisualStyleBackColor = true;
        // 
        // groupBoxTextblockRechts
        // 
        groupBoxTextblockRechts.Controls.Add(tableLayoutPanelTextBlockRechts);
        groupBoxTextblockRechts.Dock = DockStyle.Fill;
        groupBoxTextblockRechts.Location = new System.Drawing.Point(3, 201);
        groupBoxTextblockRechts.Name = "groupBoxTextblockRechts";
        groupBoxTextblockRechts.Padding = new Padding(3);
        groupBoxTextblockRechts.Size = new System.Drawing.Size(413, 56);
        groupBoxTextblockRechts.TabIndex = 32;
        groupBoxTextblockRechts.TabStop = false;
        groupBoxTextblockRechts.Text = "Textblock + Tabellen Einzug rechts";
        // 
        // tableLayoutPanelTextBlockRechts
        // 
        tableLayoutPanelTextBlockRechts.ColumnCount = 3;
        tableLayoutPanelTextBlockRechts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelTextBlockRechts.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76F));
        tableLayoutPanelTextBlockRechts.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 41F));
        tableLayoutPanelTextBlockRechts.Controls.Add(labelMmTextblockRechts, 2, 0);
        tableLayoutPanelTextBlockRechts.Controls.Add(textBoxEinzugRechts, 1, 0);
        tableLayoutPanelTextBlockRechts.Controls.Add(radioButtonEinzugRechtsManuel, 0, 0);
        tableLayoutPanelTextBlockRechts.Dock = DockStyle.Fill;
        tableLayoutPanelTextBlockRechts.Location = new System.Drawing.Point(3, 20);
        tableLayoutPanelTextBlockRechts.Margin = new Padding(0);
        tableLayoutPanelTextBlockRechts.Name = "tableLayoutPanelTextBlockRechts";
        tableLayoutPanelTextBlockRechts.RowCount = 1;
        tableLayoutPanelTextBlockRechts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTextBlockRechts.Size = new System.Drawing.Size(407, 33);
        tableLayoutPanelTextBlockRechts.TabIndex = 26;
        // 
        // labelMmTextblockRechts
        // 
        labelMmTextblockRechts.AutoSize = true;
        labelMmTextblockRechts.Dock = DockStyle.Fill;
        labelMmTextblockRechts.Location = new System.Drawing.Point(214, 0);
        labelMmTextblockRechts.Margin = new Padding(3, 0, 3, 0);
        labelMmTextblockRechts.Name = "labelMmTextblockRechts";
        labelMmTextblockRechts.Size = new System.Drawing.Size(33, 33);
        labelMmTextblockRechts.TabIndex = 37;
        labelMmTextblockRechts.Text = "[cm]";
        labelMmTextblockRechts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxEinzugRechts
        // 
        textBoxEinzugRechts.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxEinzugRechts.DecimalDigits = 2;
        textBoxEinzugRechts.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxEinzugRechts.DelayedTextChangedTimeout = 3000;
        textBoxEinzugRechts.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxEinzugRechts.Enabled = false;
        textBoxEinzugRechts.InputMask = TextBoxInputMask.None;
        textBoxEinzugRechts.Location = new System.Drawing.Point(138, 3);
        textBoxEinzugRechts.Margin = new Padding(3);
        textBoxEinzugRechts.MaxLength = 5;
        textBoxEinzugRechts.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugRechts.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxEinzugRechts.Name = "textBoxEinzugRechts";
        textBoxEinzugRechts.TabIndex = 21;
        // 
        // radioButtonEinzugRechtsManuel
        // 
        radioButtonEinzugRechtsManuel.AutoSize = true;
        radioButtonEinzugRechtsManuel.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonEinzugRechtsManuel.Location = new System.Drawing.Point(4, 3);
        radioButtonEinzugRechtsManuel.Margin = new Padding(3, 2, 3, 2);
        radioButtonEinzugRechtsManuel.Anchor = AnchorStyles.Left;
        radioButtonEinzugRechtsManuel.Name = "radioButtonEinzugRechtsManuel";
        radioButtonEinzugRechtsManuel.Size = new System.Drawing.Size(116, 19);
        radioButtonEinzugRechtsManuel.TabIndex = 23;
        radioButtonEinzugRechtsManuel.Text = "manueller Einzug";
        radioButtonEinzugRechtsManuel.UseVisualStyleBackColor = true;
        radioButtonEinzugRechtsManuel.CheckedChanged += radioButtonEinzugRechtsManuel_CheckedChanged;
        // 
        // groupBoxSeitenumbruch
        // 
        groupBoxSeitenumbruch.Controls.Add(tableLayoutPanelPageBreak);
        groupBoxSeitenumbruch.Dock = DockStyle.Fill;
        groupBoxSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxSeitenumbruch.Location = new System.Drawing.Point(191, 3);
        groupBoxSeitenumbruch.Name = "groupBoxSeitenumbruch";
        groupBoxSeitenumbruch.Padding = new Padding(3);
        groupBoxSeitenumbruch.Size = new System.Drawing.Size(225, 104);
        groupBoxSeitenumbruch.TabIndex = 33;
        groupBoxSeitenumbruch.TabStop = false;
        groupBoxSeitenumbruch.Text = "Seitenumbruch";
        // 
        // tableLayoutPanelPageBreak
        // 
        tableLayoutPanelPageBreak.ColumnCount = 1;
        tableLayoutPanelPageBreak.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelPageBreak.Controls.Add(checkBoxGeschuetzterSeitenumbruch, 0, 0);
        tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakLeistung, 0, 1);
        tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakGefaehrdung, 0, 2);
        tableLayoutPanelPageBreak.Dock = DockStyle.Fill;
        tableLayoutPanelPageBreak.Location = new System.Drawing.Point(3, 20);
        tableLayoutPanelPageBreak.Margin = new Padding(0);
        tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
        tableLayoutPanelPageBreak.RowCount = 4;
        tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelPageBreak.Size = new System.Drawing.Size(219, 81);
        tableLayoutPanelPageBreak.TabIndex = 2;
        // 
        // checkBoxGeschuetzterSeitenumbruch
        // 
        checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
        checkBoxGeschuetzterSeitenumbruch.Checked = true;
        checkBoxGeschuetzterSeitenumbruch.CheckState = CheckState.Checked;
        checkBoxGeschuetzterSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(4, 3);
        checkBoxGeschuetzterSeitenumbruch.Margin = new Padding(3, 0, 3, 0);
        checkBoxGeschuetzterSeitenumbruch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
        checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(172, 18);
        checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
        checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
        checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
        // 
        // checkBoxPageBreakLeistung
        // 
        checkBoxPageBreakLeistung.AutoSize = true;
        checkBoxPageBreakLeistung.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPageBreakLeistung.Location = new System.Drawing.Point(4, 26);
        checkBoxPageBreakLeistung.Margin = new Padding(3, 0, 3, 0);
        checkBoxPageBreakLeistung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPageBreakLeistung.Name = "checkBoxPageBreakLeistung";
        checkBoxPageBreakLeistung.Size = new System.Drawing.Size(174, 19);
        checkBoxPageBreakLeistung.TabIndex = 11;
        checkBoxPageBreakLeistung.Text = "Seitenvorschub bei Leistung";
        checkBoxPageBreakLeistung.UseVisualStyleBackColor = true;
        // 
        // checkBoxPageBreakGefaehrdung
        // 
        checkBoxPageBreakGefaehrdung.AutoSize = true;
        checkBoxPageBreakGefaehrdung.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPageBreakGefaehrdung.Location = new System.Drawing.Point(4, 50);
        checkBoxPageBreakGefaehrdung.Margin = new Padding(3, 0, 3, 0);
        checkBoxPageBreakGefaehrdung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPageBreakGefaehrdung.Name = "checkBoxPageBreakGefaehrdung";
        checkBoxPageBreakGefaehrdung.Size = new System.Drawing.Size(192, 19);
        checkBoxPageBreakGefaehrdung.TabIndex = 12;
        checkBoxPageBreakGefaehrdung.Text = "Seitenvorschub bei Gefährdung";
        checkBoxPageBreakGefaehrdung.UseVisualStyleBackColor = true;
        // 
        // groupBoxSpaltenbreiten
        // 
        groupBoxSpaltenbreiten.Controls.Add(tableLayoutPanelColWidths);
        groupBoxSpaltenbreiten.Dock = DockStyle.Fill;
        groupBoxSpaltenbreiten.Location = new System.Drawing.Point(3, 263);
        groupBoxSpaltenbreiten.Name = "groupBoxSpaltenbreiten";
        groupBoxSpaltenbreiten.Padding = new Padding(4, 3, 4, 3);
        groupBoxSpaltenbreiten.Size = new System.Drawing.Size(413, 382);
        groupBoxSpaltenbreiten.TabIndex = 34;
        groupBoxSpaltenbreiten.TabStop = false;
        groupBoxSpaltenbreiten.Text = "Spaltenbreiten Maßnahmen";
        // 
        // tableLayoutPanelColWidths
        // 
        tableLayoutPanelColWidths.ColumnCount = 6;
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        tableLayoutPanelColWidths.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
        tableLayoutPanelColWidths.Controls.Add(checkBoxAutoCalcWidth, 0, 0);
        tableLayoutPanelColWidths.Controls.Add(labelStichwort, 0, 1);
        tableLayoutPanelColWidths.Controls.Add(textBoxStichwort, 0, 2);
        tableLayoutPanelColWidths.Controls.Add(labelMmStichwort, 1, 2);
        tableLayoutPanelColWidths.Controls.Add(labelBestimmungen, 2, 1);
        tableLayoutPanelColWidths.Controls.Add(textBoxBestimmungen, 2, 2);
        tableLayoutPanelColWidths.Controls.Add(labelMmBestimmungen, 3, 2);
        tableLayoutPanelColWidths.Controls.Add(labelLvPositionen, 4, 1);
        tableLayoutPanelColWidths.Controls.Add(textBoxLvPositionen, 4, 2);
        tableLayoutPanelColWidths.Controls.Add(labelMmLvPositionen, 5, 2);
        tableLayoutPanelColWidths.Controls.Add(labelUnterlagen, 2, 3);
        tableLayoutPanelColWidths.Controls.Add(textBoxUnterlagen, 2, 4);
        tableLayoutPanelColWidths.Controls.Add(labelMmUnterlagen, 3, 4);
        tableLayoutPanelColWidths.Controls.Add(labelHinweis, 4, 3);
        tableLayoutPanelColWidths.Controls.Add(textBoxHinweise, 4, 4);
        tableLayoutPanelColWidths.Controls.Add(labelMmHinweis, 5, 4);
        tableLayoutPanelColWidths.Controls.Add(labelVerantwortlich, 0, 3);
        tableLayoutPanelColWidths.Controls.Add(textBoxVerantwortlich, 0, 4);
        tableLayoutPanelColWidths.Controls.Add(labelMmVerantwortlich, 1, 4);
        tableLayoutPanelColWidths.Controls.Add(labelBetrGewerke, 0, 7);
        tableLayoutPanelColWidths.Controls.Add(labelMmBetrGewerke, 1, 8);
        tableLayoutPanelColWidths.Controls.Add(labelBetrFirma, 2, 7);
        tableLayoutPanelColWidths.Controls.Add(labelMmBetrFirma, 3, 8);
        tableLayoutPanelColWidths.Controls.Add(labelBetrBetroffenheit, 4, 7);
        tableLayoutPanelColWidths.Controls.Add(labelMmBetrBetroffenheit, 5, 8);
        tableLayoutPanelColWidths.Controls.Add(textBoxBetrGewerke, 0, 8);
        tableLayoutPanelColWidths.Controls.Add(textBoxBetrFirma, 2, 8);
        tableLayoutPanelColWidths.Controls.Add(textBoxBetrBetroffenheit, 4, 8);
        tableLayoutPanelColWidths.Controls.Add(labelZeitraum, 4, 5);
        tableLayoutPanelColWidths.Controls.Add(textBoxZeitraum, 4, 6);
        tableLayoutPanelColWidths.Controls.Add(labelMmZeitraum, 5, 6);
        tableLayoutPanelColWidths.Controls.Add(checkBoxPrintBetroffenheitExtraTable, 0, 6);
        tableLayoutPanelColWidths.Dock = DockStyle.Fill;
        tableLayoutPanelColWidths.Location = new System.Drawing.Point(4, 19);
        tableLayoutPanelColWidths.Margin = new Padding(3);
        tableLayoutPanelColWidths.Name = "tableLayoutPanelColWidths";
        tableLayoutPanelColWidths.RowCount = 10;
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelColWidths.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelColWidths.Size = new System.Drawing.Size(405, 360);
        tableLayoutPanelColWidths.TabIndex = 11;
        // 
        // checkBoxAutoCalcWidth
        // 
        checkBoxAutoCalcWidth.AutoSize = true;
        checkBoxAutoCalcWidth.Checked = true;
        checkBoxAutoCalcWidth.CheckState = CheckState.Checked;
        tableLayoutPanelColWidths.SetColumnSpan(checkBoxAutoCalcWidth, 3);
        checkBoxAutoCalcWidth.Location = new System.Drawing.Point(4, 3);
        checkBoxAutoCalcWidth.Margin = new Padding(3, 0, 3, 0);
        checkBoxAutoCalcWidth.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxAutoCalcWidth.Name = "checkBoxAutoCalcWidth";
        checkBoxAutoCalcWidth.Size = new System.Drawing.Size(145, 18);
        checkBoxAutoCalcWidth.TabIndex = 6;
        checkBoxAutoCalcWidth.Text = "Automatisch festlegen";
        checkBoxAutoCalcWidth.UseVisualStyleBackColor = true;
        checkBoxAutoCalcWidth.CheckedChanged += checkBoxAutoCalcWidth_CheckedChanged;
        // 
        // labelStichwort
        // 
        labelStichwort.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelStichwort, 2);
        labelStichwort.Dock = DockStyle.Fill;
        labelStichwort.Location = new System.Drawing.Point(4, 24);
        labelStichwort.Margin = new Padding(3, 0, 3, 0);
        labelStichwort.Name = "labelStichwort";
        labelStichwort.Size = new System.Drawing.Size(121, 23);
        labelStichwort.TabIndex = 13;
        labelStichwort.Text = "Stichwort";
        labelStichwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxStichwort
        // 
        textBoxStichwort.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxStichwort.DecimalDigits = 1;
        textBoxStichwort.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxStichwort.DelayedTextChangedTimeout = 3000;
        textBoxStichwort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxStichwort.InputMask = TextBoxInputMask.None;
        textBoxStichwort.Location = new System.Drawing.Point(4, 50);
        textBoxStichwort.Margin = new Padding(3);
        textBoxStichwort.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxStichwort.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxStichwort.Name = "textBoxStichwort";
        textBoxStichwort.TabIndex = 15;
        // 
        // labelMmStichwort
        // 
        labelMmStichwort.AutoSize = true;
        labelMmStichwort.Dock = DockStyle.Fill;
        labelMmStichwort.Location = new System.Drawing.Point(85, 47);
        labelMmStichwort.Margin = new Padding(3, 0, 3, 0);
        labelMmStichwort.Name = "labelMmStichwort";
        labelMmStichwort.Size = new System.Drawing.Size(40, 31);
        labelMmStichwort.TabIndex = 14;
        labelMmStichwort.Text = "[mm]";
        labelMmStichwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelBestimmungen
        // 
        labelBestimmungen.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelBestimmungen, 2);
        labelBestimmungen.Dock = DockStyle.Fill;
        labelBestimmungen.Location = new System.Drawing.Point(133, 24);
        labelBestimmungen.Margin = new Padding(3, 0, 3, 0);
        labelBestimmungen.Name = "labelBestimmungen";
        labelBestimmungen.Size = new System.Drawing.Size(121, 23);
        labelBestimmungen.TabIndex = 1;
        labelBestimmungen.Text = "Bestimmungen";
        labelBestimmungen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxBestimmungen
        // 
        textBoxBestimmungen.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxBestimmungen.DecimalDigits = 1;
        textBoxBestimmungen.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxBestimmungen.DelayedTextChangedTimeout = 3000;
        textBoxBestimmungen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBestimmungen.InputMask = TextBoxInputMask.None;
        textBoxBestimmungen.Location = new System.Drawing.Point(133, 50);
        textBoxBestimmungen.Margin = new Padding(3);
        textBoxBestimmungen.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBestimmungen.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBestimmungen.Name = "textBoxBestimmungen";
        textBoxBestimmungen.TabIndex = 0;
        // 
        // labelMmBestimmungen
        // 
        labelMmBestimmungen.AutoSize = true;
        labelMmBestimmungen.Dock = DockStyle.Fill;
        labelMmBestimmungen.Location = new System.Drawing.Point(214, 47);
        labelMmBestimmungen.Margin = new Padding(3, 0, 3, 0);
        labelMmBestimmungen.Name = "labelMmBestimmungen";
        labelMmBestimmungen.Size = new System.Drawing.Size(40, 31);
        labelMmBestimmungen.TabIndex = 8;
        labelMmBestimmungen.Text = "[mm]";
        labelMmBestimmungen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelLvPositionen
        // 
        labelLvPositionen.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelLvPositionen, 2);
        labelLvPositionen.Dock = DockStyle.Fill;
        labelLvPositionen.Location = new System.Drawing.Point(262, 24);
        labelLvPositionen.Margin = new Padding(3, 0, 3, 0);
        labelLvPositionen.Name = "labelLvPositionen";
        labelLvPositionen.Size = new System.Drawing.Size(122, 23);
        labelLvPositionen.TabIndex = 3;
        labelLvPositionen.Text = "LV-Positionen";
        labelLvPositionen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxLvPositionen
        // 
        textBoxLvPositionen.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxLvPositionen.DecimalDigits = 1;
        textBoxLvPositionen.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxLvPositionen.DelayedTextChangedTimeout = 3000;
        textBoxLvPositionen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxLvPositionen.InputMask = TextBoxInputMask.None;
        textBoxLvPositionen.Location = new System.Drawing.Point(262, 50);
        textBoxLvPositionen.Margin = new Padding(3);
        textBoxLvPositionen.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxLvPositionen.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxLvPositionen.Name = "textBoxLvPositionen";
        textBoxLvPositionen.TabIndex = 2;
        // 
        // labelMmLvPositionen
        // 
        labelMmLvPositionen.AutoSize = true;
        labelMmLvPositionen.Dock = DockStyle.Fill;
        labelMmLvPositionen.Location = new System.Drawing.Point(343, 47);
        labelMmLvPositionen.Margin = new Padding(3, 0, 3, 0);
        labelMmLvPositionen.Name = "labelMmLvPositionen";
        labelMmLvPositionen.Size = new System.Drawing.Size(41, 31);
        labelMmLvPositionen.TabIndex = 9;
        labelMmLvPositionen.Text = "[mm]";
        labelMmLvPositionen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelUnterlagen
        // 
        labelUnterlagen.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelUnterlagen, 2);
        labelUnterlagen.Dock = DockStyle.Fill;
        labelUnterlagen.Location = new System.Drawing.Point(133, 78);
        labelUnterlagen.Margin = new Padding(3, 0, 3, 0);
        labelUnterlagen.Name = "labelUnterlagen";
        labelUnterlagen.Size = new System.Drawing.Size(121, 23);
        labelUnterlagen.TabIndex = 5;
        labelUnterlagen.Text = "Unterlagen";
        labelUnterlagen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxUnterlagen
        // 
        textBoxUnterlagen.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxUnterlagen.DecimalDigits = 1;
        textBoxUnterlagen.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxUnterlagen.DelayedTextChangedTimeout = 3000;
        textBoxUnterlagen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxUnterlagen.InputMask = TextBoxInputMask.None;
        textBoxUnterlagen.Location = new System.Drawing.Point(133, 104);
        textBoxUnterlagen.Margin = new Padding(3);
        textBoxUnterlagen.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxUnterlagen.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxUnterlagen.Name = "textBoxUnterlagen";
        textBoxUnterlagen.TabIndex = 4;
        // 
        // labelMmUnterlagen
        // 
        labelMmUnterlagen.AutoSize = true;
        labelMmUnterlagen.Dock = DockStyle.Fill;
        labelMmUnterlagen.Location = new System.Drawing.Point(214, 101);
        labelMmUnterlagen.Margin = new Padding(3, 0, 3, 0);
        labelMmUnterlagen.Name = "labelMmUnterlagen";
        labelMmUnterlagen.Size = new System.Drawing.Size(40, 31);
        labelMmUnterlagen.TabIndex = 10;
        labelMmUnterlagen.Text = "[mm]";
        labelMmUnterlagen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelHinweis
        // 
        labelHinweis.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelHinweis, 2);
        labelHinweis.Dock = DockStyle.Fill;
        labelHinweis.Location = new System.Drawing.Point(262, 78);
        labelHinweis.Margin = new Padding(3, 0, 3, 0);
        labelHinweis.Name = "labelHinweis";
        labelHinweis.Size = new System.Drawing.Size(122, 23);
        labelHinweis.TabIndex = 5;
        labelHinweis.Text = "Hinweise";
        labelHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxHinweise
        // 
        textBoxHinweise.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxHinweise.DecimalDigits = 1;
        textBoxHinweise.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxHinweise.DelayedTextChangedTimeout = 3000;
        textBoxHinweise.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxHinweise.InputMask = TextBoxInputMask.None;
        textBoxHinweise.Location = new System.Drawing.Point(262, 104);
        textBoxHinweise.Margin = new Padding(3);
        textBoxHinweise.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxHinweise.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxHinweise.Name = "textBoxHinweise";
        textBoxHinweise.TabIndex = 4;
        // 
        // labelMmHinweis
        // 
        labelMmHinweis.AutoSize = true;
        labelMmHinweis.Dock = DockStyle.Fill;
        labelMmHinweis.Location = new System.Drawing.Point(343, 101);
        labelMmHinweis.Margin = new Padding(3, 0, 3, 0);
        labelMmHinweis.Name = "labelMmHinweis";
        labelMmHinweis.Size = new System.Drawing.Size(41, 31);
        labelMmHinweis.TabIndex = 11;
        labelMmHinweis.Text = "[mm]";
        labelMmHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelVerantwortlich
        // 
        labelVerantwortlich.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelVerantwortlich, 2);
        labelVerantwortlich.Dock = DockStyle.Fill;
        labelVerantwortlich.Location = new System.Drawing.Point(4, 78);
        labelVerantwortlich.Margin = new Padding(3, 0, 3, 0);
        labelVerantwortlich.Name = "labelVerantwortlich";
        labelVerantwortlich.Size = new System.Drawing.Size(121, 23);
        labelVerantwortlich.TabIndex = 17;
        labelVerantwortlich.Text = "Verantwortlich";
        labelVerantwortlich.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxVerantwortlich
        // 
        textBoxVerantwortlich.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxVerantwortlich.DecimalDigits = 1;
        textBoxVerantwortlich.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxVerantwortlich.DelayedTextChangedTimeout = 3000;
        textBoxVerantwortlich.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxVerantwortlich.InputMask = TextBoxInputMask.None;
        textBoxVerantwortlich.Location = new System.Drawing.Point(4, 104);
        textBoxVerantwortlich.Margin = new Padding(3);
        textBoxVerantwortlich.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxVerantwortlich.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxVerantwortlich.Name = "textBoxVerantwortlich";
        textBoxVerantwortlich.TabIndex = 18;
        // 
        // labelMmVerantwortlich
        // 
        labelMmVerantwortlich.AutoSize = true;
        labelMmVerantwortlich.Dock = DockStyle.Fill;
        labelMmVerantwortlich.Location = new System.Drawing.Point(85, 101);
        labelMmVerantwortlich.Margin = new Padding(3, 0, 3, 0);
        labelMmVerantwortlich.Name = "labelMmVerantwortlich";
        labelMmVerantwortlich.Size = new System.Drawing.Size(40, 31);
        labelMmVerantwortlich.TabIndex = 19;
        labelMmVerantwortlich.Text = "[mm]";
        labelMmVerantwortlich.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelBetrGewerke
        // 
        labelBetrGewerke.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelBetrGewerke, 2);
        labelBetrGewerke.Dock = DockStyle.Fill;
        labelBetrGewerke.Location = new System.Drawing.Point(4, 186);
        labelBetrGewerke.Margin = new Padding(3, 0, 3, 0);
        labelBetrGewerke.Name = "labelBetrGewerke";
        labelBetrGewerke.Size = new System.Drawing.Size(121, 23);
        labelBetrGewerke.TabIndex = 20;
        labelBetrGewerke.Text = "Gewerke";
        labelBetrGewerke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelMmBetrGewerke
        // 
        labelMmBetrGewerke.AutoSize = true;
        labelMmBetrGewerke.Dock = DockStyle.Fill;
        labelMmBetrGewerke.Location = new System.Drawing.Point(85, 209);
        labelMmBetrGewerke.Margin = new Padding(3, 0, 3, 0);
        labelMmBetrGewerke.Name = "labelMmBetrGewerke";
        labelMmBetrGewerke.Size = new System.Drawing.Size(40, 31);
        labelMmBetrGewerke.TabIndex = 21;
        labelMmBetrGewerke.Text = "[mm]";
        labelMmBetrGewerke.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelBetrFirma
        // 
        labelBetrFirma.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelBetrFirma, 2);
        labelBetrFirma.Dock = DockStyle.Fill;
        labelBetrFirma.Location = new System.Drawing.Point(133, 186);
        labelBetrFirma.Margin = new Padding(3, 0, 3, 0);
        labelBetrFirma.Name = "labelBetrFirma";
        labelBetrFirma.Size = new System.Drawing.Size(121, 23);
        labelBetrFirma.TabIndex = 22;
        labelBetrFirma.Text = "Firmen";
        labelBetrFirma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelMmBetrFirma
        // 
        labelMmBetrFirma.AutoSize = true;
        labelMmBetrFirma.Dock = DockStyle.Fill;
        labelMmBetrFirma.Location = new System.Drawing.Point(214, 209);
        labelMmBetrFirma.Margin = new Padding(3, 0, 3, 0);
        labelMmBetrFirma.Name = "labelMmBetrFirma";
        labelMmBetrFirma.Size = new System.Drawing.Size(40, 31);
        labelMmBetrFirma.TabIndex = 23;
        labelMmBetrFirma.Text = "[mm]";
        labelMmBetrFirma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelBetrBetroffenheit
        // 
        labelBetrBetroffenheit.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelBetrBetroffenheit, 2);
        labelBetrBetroffenheit.Dock = DockStyle.Fill;
        labelBetrBetroffenheit.Location = new System.Drawing.Point(262, 186);
        labelBetrBetroffenheit.Margin = new Padding(3, 0, 3, 0);
        labelBetrBetroffenheit.Name = "labelBetrBetroffenheit";
        labelBetrBetroffenheit.Size = new System.Drawing.Size(122, 23);
        labelBetrBetroffenheit.TabIndex = 24;
        labelBetrBetroffenheit.Text = "Betroffenheit";
        labelBetrBetroffenheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelMmBetrBetroffenheit
        // 
        labelMmBetrBetroffenheit.AutoSize = true;
        labelMmBetrBetroffenheit.Dock = DockStyle.Fill;
        labelMmBetrBetroffenheit.Location = new System.Drawing.Point(343, 209);
        labelMmBetrBetroffenheit.Margin = new Padding(3, 0, 3, 0);
        labelMmBetrBetroffenheit.Name = "labelMmBetrBetroffenheit";
        labelMmBetrBetroffenheit.Size = new System.Drawing.Size(41, 31);
        labelMmBetrBetroffenheit.TabIndex = 25;
        labelMmBetrBetroffenheit.Text = "[mm]";
        labelMmBetrBetroffenheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxBetrGewerke
        // 
        textBoxBetrGewerke.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxBetrGewerke.DecimalDigits = 1;
        textBoxBetrGewerke.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxBetrGewerke.DelayedTextChangedTimeout = 3000;
        textBoxBetrGewerke.InputMask = TextBoxInputMask.None;
        textBoxBetrGewerke.Location = new System.Drawing.Point(4, 212);
        textBoxBetrGewerke.Margin = new Padding(3);
        textBoxBetrGewerke.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrGewerke.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrGewerke.Name = "textBoxBetrGewerke";
        textBoxBetrGewerke.Size = new System.Drawing.Size(70, 24);
        textBoxBetrGewerke.TabIndex = 26;
        // 
        // textBoxBetrFirma
        // 
        textBoxBetrFirma.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxBetrFirma.DecimalDigits = 1;
        textBoxBetrFirma.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxBetrFirma.DelayedTextChangedTimeout = 3000;
        textBoxBetrFirma.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBetrFirma.InputMask = TextBoxInputMask.None;
        textBoxBetrFirma.Location = new System.Drawing.Point(133, 212);
        textBoxBetrFirma.Margin = new Padding(3);
        textBoxBetrFirma.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrFirma.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrFirma.Name = "textBoxBetrFirma";
        textBoxBetrFirma.TabIndex = 27;
        // 
        // textBoxBetrBetroffenheit
        // 
        textBoxBetrBetroffenheit.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxBetrBetroffenheit.DecimalDigits = 1;
        textBoxBetrBetroffenheit.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxBetrBetroffenheit.DelayedTextChangedTimeout = 3000;
        textBoxBetrBetroffenheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxBetrBetroffenheit.InputMask = TextBoxInputMask.None;
        textBoxBetrBetroffenheit.Location = new System.Drawing.Point(262, 212);
        textBoxBetrBetroffenheit.Margin = new Padding(3);
        textBoxBetrBetroffenheit.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrBetroffenheit.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxBetrBetroffenheit.Name = "textBoxBetrBetroffenheit";
        textBoxBetrBetroffenheit.TabIndex = 28;
        // 
        // labelZeitraum
        // 
        labelZeitraum.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(labelZeitraum, 2);
        labelZeitraum.Location = new System.Drawing.Point(262, 132);
        labelZeitraum.Margin = new Padding(3, 0, 3, 0);
        labelZeitraum.Name = "labelZeitraum";
        labelZeitraum.Size = new System.Drawing.Size(55, 15);
        labelZeitraum.TabIndex = 29;
        labelZeitraum.Text = "Zeitraum";
        labelZeitraum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // textBoxZeitraum
        // 
        textBoxZeitraum.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
        textBoxZeitraum.DecimalDigits = 1;
        textBoxZeitraum.DecimalValue = new decimal(new int[] { 0, 0, 0, 65536 });
        textBoxZeitraum.DelayedTextChangedTimeout = 3000;
        textBoxZeitraum.InputMask = TextBoxInputMask.None;
        textBoxZeitraum.Location = new System.Drawing.Point(262, 158);
        textBoxZeitraum.Margin = new Padding(3);
        textBoxZeitraum.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxZeitraum.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        textBoxZeitraum.Name = "textBoxZeitraum";
        textBoxZeitraum.Size = new System.Drawing.Size(70, 24);
        textBoxZeitraum.TabIndex = 30;
        // 
        // labelMmZeitraum
        // 
        labelMmZeitraum.AutoSize = true;
        labelMmZeitraum.Location = new System.Drawing.Point(343, 155);
        labelMmZeitraum.Margin = new Padding(3, 0, 3, 0);
        labelMmZeitraum.Name = "labelMmZeitraum";
        labelMmZeitraum.Size = new System.Drawing.Size(37, 15);
        labelMmZeitraum.TabIndex = 31;
        labelMmZeitraum.Text = "[mm]";
        labelMmZeitraum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // checkBoxPrintBetroffenheitExtraTable
        // 
        checkBoxPrintBetroffenheitExtraTable.AutoSize = true;
        tableLayoutPanelColWidths.SetColumnSpan(checkBoxPrintBetroffenheitExtraTable, 4);
        checkBoxPrintBetroffenheitExtraTable.Location = new System.Drawing.Point(4, 158);
        checkBoxPrintBetroffenheitExtraTable.Margin = new Padding(3, 2, 3, 2);
        checkBoxPrintBetroffenheitExtraTable.Anchor = AnchorStyles.Left;
        checkBoxPrintBetroffenheitExtraTable.Name = "checkBoxPrintBetroffenheitExtraTable";
        checkBoxPrintBetroffenheitExtraTable.Size = new System.Drawing.Size(167, 19);
        checkBoxPrintBetroffenheitExtraTable.TabIndex = 32;
        checkBoxPrintBetroffenheitExtraTable.Text = "Eigene Tabelle für Gewerke";
        checkBoxPrintBetroffenheitExtraTable.UseVisualStyleBackColor = true;
        checkBoxPrintBetroffenheitExtraTable.CheckedChanged += checkBoxAutoCalcWidth_CheckedChanged;
        // 
        // groupBoxLayout
        // 
        groupBoxLayout.Controls.Add(tableLayoutPanelLayout);
        groupBoxLayout.Dock = DockStyle.Fill;
        groupBoxLayout.Location = new System.Drawing.Point(3, 3);
        groupBoxLayout.Name = "groupBoxLayout";
        groupBoxLayout.Padding = new Padding(3);
        groupBoxLayout.Size = new System.Drawing.Size(182, 104);
        groupBoxLayout.TabIndex = 35;
        groupBoxLayout.TabStop = false;
        groupBoxLayout.Text = "Layout";
        // 
        // tableLayoutPanelLayout
        // 
        tableLayoutPanelLayout.ColumnCount = 1;
        tableLayoutPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLayout.Controls.Add(radioButtonHorizontal, 0, 0);
        tableLayoutPanelLayout.Controls.Add(radioButtonVertikal, 0, 1);
        tableLayoutPanelLayout.Dock = DockStyle.Fill;
        tableLayoutPanelLayout.Location = new System.Drawing.Point(3, 20);
        tableLayoutPanelLayout.Margin = new Padding(0);
        tableLayoutPanelLayout.Name = "tableLayoutPanelLayout";
        tableLayoutPanelLayout.RowCount = 3;
        tableLayoutPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLayout.Size = new System.Drawing.Size(176, 81);
        tableLayoutPanelLayout.TabIndex = 0;
        // 
        // radioButtonVertikal
        // 
        radioButtonVertikal.AutoSize = true;
        radioButtonVertikal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonVertikal.Location = new System.Drawing.Point(3, 26);
        radioButtonVertikal.Margin = new Padding(3, 0, 3, 0);
        radioButtonVertikal.Name = "radioButtonVertikal";
        radioButtonVertikal.Size = new System.Drawing.Size(63, 19);
        radioButtonVertikal.TabIndex = 1;
        radioButtonVertikal.Text = "Vertikal";
        radioButtonVertikal.UseVisualStyleBackColor = true;
        radioButtonVertikal.CheckedChanged += radioButtonLayout_CheckedChanged;
        // 
        // radioButtonHorizontal
        // 
        radioButtonHorizontal.AutoSize = true;
        radioButtonHorizontal.Checked = true;
        radioButtonHorizontal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonHorizontal.Location = new System.Drawing.Point(3, 0);
        radioButtonHorizontal.Margin = new Padding(3, 0, 3, 0);
        radioButtonHorizontal.Name = "radioButtonHorizontal";
        radioButtonHorizontal.Size = new System.Drawing.Size(80, 19);
        radioButtonHorizontal.TabIndex = 0;
        radioButtonHorizontal.TabStop = true;
        radioButtonHorizontal.Text = "Horizontal";
        radioButtonHorizontal.UseVisualStyleBackColor = true;
        radioButtonHorizontal.CheckedChanged += radioButtonLayout_CheckedChanged;
        // 
        // TabFormatSiGeMassnahmen
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Margin = new Padding(3);
        Name = "TabFormatSiGeMassnahmen";
        Size = new System.Drawing.Size(724, 648);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelLeftCol.ResumeLayout(false);
        tableLayoutPanelLeftCol.PerformLayout();
        tableLayoutPanelRightCol.ResumeLayout(false);
        tableLayoutPanelTopOptions.ResumeLayout(false);
        groupBoxTextFormat.ResumeLayout(false);
        groupBoxTextblockLinks.ResumeLayout(false);
        tableLayoutPanelTextBlockLinks.ResumeLayout(false);
        tableLayoutPanelTextBlockLinks.PerformLayout();
        groupBoxTextblockRechts.ResumeLayout(false);
        tableLayoutPanelTextBlockRechts.ResumeLayout(false);
        tableLayoutPanelTextBlockRechts.PerformLayout();
        groupBoxSeitenumbruch.ResumeLayout(false);
        tableLayoutPanelPageBreak.ResumeLayout(false);
        tableLayoutPanelPageBreak.PerformLayout();
        groupBoxSpaltenbreiten.ResumeLayout(false);
        tableLayoutPanelColWidths.ResumeLayout(false);
        tableLayoutPanelColWidths.PerformLayout();
        groupBoxLayout.ResumeLayout(false);
        tableLayoutPanelLayout.ResumeLayout(false);
        tableLayoutPanelLayout.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelLeftCol;
    private TableLayoutPanel tableLayoutPanelRightCol;
    private TableLayoutPanel tableLayoutPanelTopOptions;
    private TableLayoutPanel tableLayoutPanelLayout;
    private GroupBox groupBoxTextFormat;
    private CheckBox checkBoxStichwortGrossbuchstaben;
    private GroupBox groupBoxTextblockLinks;
    private TableLayoutPanel tableLayoutPanelTextBlockLinks;
    private RadioButton radioButtonEinzugLinksManuel;
    private RadioButton radioButtonEinzugLinksAusrichten;
    private GroupBox groupBoxTextblockRechts;
    private TableLayoutPanel tableLayoutPanelTextBlockRechts;
    private RadioButton radioButtonEinzugRechtsManuel;
    private GroupBox groupBoxSeitenumbruch;
    private TableLayoutPanel tableLayoutPanelPageBreak;
    private CheckBox checkBoxGeschuetzterSeitenumbruch;
    private CheckBox checkBoxPageBreakGefaehrdung;
    private CheckBox checkBoxPageBreakLeistung;
    private SydanixMengenTextBox textBoxEinzugLinks;
    private SydanixMengenTextBox textBoxEinzugRechts;
    private GroupBox groupBoxSpaltenbreiten;
    private Label labelMmUnterlagen;
    private Label labelMmLvPositionen;
    private Label labelMmBestimmungen;
    private CheckBox checkBoxAutoCalcWidth;
    private Label labelHinweis;
    private SydanixMengenTextBox textBoxHinweise;
    private Label labelUnterlagen;
    private SydanixMengenTextBox textBoxUnterlagen;
    private Label labelLvPositionen;
    private SydanixMengenTextBox textBoxLvPositionen;
    private Label labelBestimmungen;
    private SydanixMengenTextBox textBoxBestimmungen;
    private GroupBox groupBoxLayout;
    private RadioButton radioButtonVertikal;
    private RadioButton radioButtonHorizontal;
    private FontControl fontControl;
    private TableLayoutPanel tableLayoutPanelColWidths;
    private Label labelStichwort;
    private Label labelMmStichwort;
    private Label labelMmHinweis;
    private SydanixMengenTextBox textBoxStichwort;
    private Label labelVerantwortlich;
    private SydanixMengenTextBox textBoxVerantwortlich;
    private Label labelMmVerantwortlich;
    private Label labelMmTextblockLinks;
    private Label labelMmTextblockRechts;
    private Label labelBetrGewerke;
    private Label labelMmBetrGewerke;
    private Label labelBetrFirma;
    private Label labelMmBetrFirma;
    private Label labelBetrBetroffenheit;
    private Label labelMmBetrBetroffenheit;
    private SydanixMengenTextBox textBoxBetrGewerke;
    private SydanixMengenTextBox textBoxBetrFirma;
    private SydanixMengenTextBox textBoxBetrBetroffenheit;
    private Label labelZeitraum;
    private SydanixMengenTextBox textBoxZeitraum;
    private Label labelMmZeitraum;
    private CheckBox checkBoxPrintBetroffenheitExtraTable;
}
