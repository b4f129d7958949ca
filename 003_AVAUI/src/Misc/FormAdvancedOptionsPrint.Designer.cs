using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeVio.UiControls;

using AVALibrary.PrintUi.TabFormat.Components;

namespace AVAUI.Misc
{
    partial class FormAdvancedOptionsPrint
    {
        private IContainer components;
        private FontControl fontControl;
        private AvaButton buttonApply;
        private AvaButton buttonClose;
        private CheckBox checkBoxDpAusschreibung;
        private CheckBox checkBoxDpAngebot;
        private CheckBox checkBoxDpKostenschaetzung;
        private CheckBox checkBoxDpBauzeitplan;
        private CheckBox checkBoxDpSiGeBauzeitplan;
        private CheckBox checkBoxDpPosSpiegel;
        private CheckBox checkBoxDpStammdaten;
        private CheckBox checkBoxDpAuftragslv;
        private CheckBox checkBoxDpMengenberechnung;
        private CheckBox checkBoxDpSpiegelSonderauswertung;
        private CheckBox checkBoxDpProtokoll;
        private CheckBox checkBoxDpPreistabellen;
        private CheckBox checkBoxDpBieterlueckenvergleich;
        private CheckBox checkBoxDpPunkte;
        private NumberSeparatorControl numberSeparatorControlMengen;
        private GroupBox groupBoxLuecken;
        private LueckenFormatControl _lueckenFormatControl;
        private AvaButton buttonSelectAll;
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxSettings;
        private GroupBox groupBoxPrintouts;
        private TableLayoutPanel tableLayoutPanelSettings;
        private NumberSeparatorControl numberSeparatorControlPreise;
        private CheckBox checkBoxDpAbrechnungEinzelrechnung;
        private CheckBox checkBoxDpAbrechnungAbschlag;
        private CheckBox checkBoxKostenmengenauswertung;
        private CheckBox checkBoxDpSollIst;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormAdvancedOptionsPrint));
            this.buttonApply = new AvaButton();
            this.buttonClose = new AvaButton();
            this.checkBoxDpAusschreibung = new CheckBox();
            this.checkBoxDpAngebot = new CheckBox();
            this.checkBoxDpKostenschaetzung = new CheckBox();
            this.checkBoxDpBauzeitplan = new CheckBox();
            this.checkBoxDpSiGeBauzeitplan = new CheckBox();
            this.checkBoxDpPosSpiegel = new CheckBox();
            this.checkBoxDpStammdaten = new CheckBox();
            this.checkBoxDpAuftragslv = new CheckBox();
            this.checkBoxDpMengenberechnung = new CheckBox();
            this.checkBoxDpSpiegelSonderauswertung = new CheckBox();
            this.checkBoxDpProtokoll = new CheckBox();
            this.checkBoxDpPreistabellen = new CheckBox();
            this.checkBoxDpBieterlueckenvergleich = new CheckBox();
            this.checkBoxDpPunkte = new CheckBox();
            this.groupBoxLuecken = new GroupBox();
            this._lueckenFormatControl = new LueckenFormatControl();
            this.numberSeparatorControlMengen = new NumberSeparatorControl();
            this.fontControl = new FontControl();
            this.buttonSelectAll = new AvaButton();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.groupBoxSettings = new GroupBox();
            this.tableLayoutPanelSettings = new TableLayoutPanel();
            this.numberSeparatorControlPreise = new NumberSeparatorControl();
            this.groupBoxPrintouts = new GroupBox();
            this.checkBoxKostenmengenauswertung = new CheckBox();
            this.checkBoxDpSollIst = new CheckBox();
            this.checkBoxDpAbrechnungEinzelrechnung = new CheckBox();
            this.checkBoxDpAbrechnungAbschlag = new CheckBox();
            this.groupBoxLuecken.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.tableLayoutPanelSettings.SuspendLayout();
            this.groupBoxPrintouts.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonApply.Location = new Point(736, 561);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Role = ButtonRole.Secondary;
            this.buttonApply.TabIndex = 98;
            this.buttonApply.Text = "Schriftarten anwenden";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += this.buttonApply_Click;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(882, 561);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 99;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += this.buttonClose_Click;
            // 
            // checkBoxDpAusschreibung
            // 
            this.checkBoxDpAusschreibung.AutoSize = true;
            this.checkBoxDpAusschreibung.Location = new Point(12, 48);
            this.checkBoxDpAusschreibung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpAusschreibung.Name = "checkBoxDpAusschreibung";
            this.checkBoxDpAusschreibung.Size = new Size(128, 19);
            this.checkBoxDpAusschreibung.TabIndex = 1;
            this.checkBoxDpAusschreibung.Text = "LV - Ausschreibung";
            this.checkBoxDpAusschreibung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpAngebot
            // 
            this.checkBoxDpAngebot.AutoSize = true;
            this.checkBoxDpAngebot.Location = new Point(12, 143);
            this.checkBoxDpAngebot.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpAngebot.Name = "checkBoxDpAngebot";
            this.checkBoxDpAngebot.Size = new Size(95, 19);
            this.checkBoxDpAngebot.TabIndex = 21;
            this.checkBoxDpAngebot.Text = "LV - Angebot";
            this.checkBoxDpAngebot.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpKostenschaetzung
            // 
            this.checkBoxDpKostenschaetzung.AutoSize = true;
            this.checkBoxDpKostenschaetzung.Location = new Point(12, 203);
            this.checkBoxDpKostenschaetzung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpKostenschaetzung.Name = "checkBoxDpKostenschaetzung";
            this.checkBoxDpKostenschaetzung.Size = new Size(139, 19);
            this.checkBoxDpKostenschaetzung.TabIndex = 23;
            this.checkBoxDpKostenschaetzung.Text = "LV - Kostenschätzung";
            this.checkBoxDpKostenschaetzung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpBauzeitplan
            // 
            this.checkBoxDpBauzeitplan.AutoSize = true;
            this.checkBoxDpBauzeitplan.Location = new Point(190, 55);
            this.checkBoxDpBauzeitplan.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpBauzeitplan.Name = "checkBoxDpBauzeitplan";
            this.checkBoxDpBauzeitplan.Size = new Size(122, 19);
            this.checkBoxDpBauzeitplan.TabIndex = 11;
            this.checkBoxDpBauzeitplan.Text = "Bauzeitplan  (AVA)";
            this.checkBoxDpBauzeitplan.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpSiGeBauzeitplan
            // 
            this.checkBoxDpSiGeBauzeitplan.AutoSize = true;
            this.checkBoxDpSiGeBauzeitplan.Location = new Point(190, 87);
            this.checkBoxDpSiGeBauzeitplan.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpSiGeBauzeitplan.Name = "checkBoxDpSiGeBauzeitplan";
            this.checkBoxDpSiGeBauzeitplan.Size = new Size(121, 19);
            this.checkBoxDpSiGeBauzeitplan.TabIndex = 12;
            this.checkBoxDpSiGeBauzeitplan.Text = "Bauzeitplan (SiGe)";
            this.checkBoxDpSiGeBauzeitplan.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpPosSpiegel
            // 
            this.checkBoxDpPosSpiegel.AutoSize = true;
            this.checkBoxDpPosSpiegel.Location = new Point(191, 203);
            this.checkBoxDpPosSpiegel.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpPosSpiegel.Name = "checkBoxDpPosSpiegel";
            this.checkBoxDpPosSpiegel.Size = new Size(88, 19);
            this.checkBoxDpPosSpiegel.TabIndex = 41;
            this.checkBoxDpPosSpiegel.Text = "Preisspiegel";
            this.checkBoxDpPosSpiegel.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpStammdaten
            // 
            this.checkBoxDpStammdaten.AutoSize = true;
            this.checkBoxDpStammdaten.Location = new Point(12, 80);
            this.checkBoxDpStammdaten.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpStammdaten.Name = "checkBoxDpStammdaten";
            this.checkBoxDpStammdaten.Size = new Size(94, 19);
            this.checkBoxDpStammdaten.TabIndex = 2;
            this.checkBoxDpStammdaten.Text = "Stammdaten";
            this.checkBoxDpStammdaten.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpAuftragslv
            // 
            this.checkBoxDpAuftragslv.AutoSize = true;
            this.checkBoxDpAuftragslv.Location = new Point(13, 257);
            this.checkBoxDpAuftragslv.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpAuftragslv.Name = "checkBoxDpAuftragslv";
            this.checkBoxDpAuftragslv.Size = new Size(94, 19);
            this.checkBoxDpAuftragslv.TabIndex = 31;
            this.checkBoxDpAuftragslv.Text = "Auftrags - LV";
            this.checkBoxDpAuftragslv.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpMengenberechnung
            // 
            this.checkBoxDpMengenberechnung.AutoSize = true;
            this.checkBoxDpMengenberechnung.Location = new Point(13, 309);
            this.checkBoxDpMengenberechnung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpMengenberechnung.Name = "checkBoxDpMengenberechnung";
            this.checkBoxDpMengenberechnung.Size = new Size(134, 19);
            this.checkBoxDpMengenberechnung.TabIndex = 51;
            this.checkBoxDpMengenberechnung.Text = "Mengenberechnung";
            this.checkBoxDpMengenberechnung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpSpiegelSonderauswertung
            // 
            this.checkBoxDpSpiegelSonderauswertung.AutoSize = true;
            this.checkBoxDpSpiegelSonderauswertung.Location = new Point(191, 234);
            this.checkBoxDpSpiegelSonderauswertung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpSpiegelSonderauswertung.Name = "checkBoxDpSpiegelSonderauswertung";
            this.checkBoxDpSpiegelSonderauswertung.Size = new Size(211, 19);
            this.checkBoxDpSpiegelSonderauswertung.TabIndex = 42;
            this.checkBoxDpSpiegelSonderauswertung.Text = resources.GetString("checkBoxDpSpiegelSonderauswertung.Text");
            this.checkBoxDpSpiegelSonderauswertung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpProtokoll
            // 
            this.checkBoxDpProtokoll.AutoSize = true;
            this.checkBoxDpProtokoll.Location = new Point(12, 110);
            this.checkBoxDpProtokoll.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpProtokoll.Name = "checkBoxDpProtokoll";
            this.checkBoxDpProtokoll.Size = new Size(80, 19);
            this.checkBoxDpProtokoll.TabIndex = 3;
            this.checkBoxDpProtokoll.Text = "Protokolle";
            this.checkBoxDpProtokoll.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpPreistabellen
            // 
            this.checkBoxDpPreistabellen.AutoSize = true;
            this.checkBoxDpPreistabellen.Location = new Point(12, 173);
            this.checkBoxDpPreistabellen.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpPreistabellen.Name = "checkBoxDpPreistabellen";
            this.checkBoxDpPreistabellen.Size = new Size(93, 19);
            this.checkBoxDpPreistabellen.TabIndex = 22;
            this.checkBoxDpPreistabellen.Text = "Preistabellen";
            this.checkBoxDpPreistabellen.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpBieterlueckenvergleich
            // 
            this.checkBoxDpBieterlueckenvergleich.AutoSize = true;
            this.checkBoxDpBieterlueckenvergleich.Location = new Point(191, 264);
            this.checkBoxDpBieterlueckenvergleich.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpBieterlueckenvergleich.Name = "checkBoxDpBieterlueckenvergleich";
            this.checkBoxDpBieterlueckenvergleich.Size = new Size(212, 19);
            this.checkBoxDpBieterlueckenvergleich.TabIndex = 43;
            this.checkBoxDpBieterlueckenvergleich.Text = resources.GetString("checkBoxDpBieterlueckenvergleich.Text");
            this.checkBoxDpBieterlueckenvergleich.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpPunkte
            // 
            this.checkBoxDpPunkte.AutoSize = true;
            this.checkBoxDpPunkte.Location = new Point(191, 295);
            this.checkBoxDpPunkte.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpPunkte.Name = "checkBoxDpPunkte";
            this.checkBoxDpPunkte.Size = new Size(120, 19);
            this.checkBoxDpPunkte.TabIndex = 44;
            this.checkBoxDpPunkte.Text = "Punktebewertung";
            this.checkBoxDpPunkte.TextAlign = ContentAlignment.MiddleCenter;
            this.checkBoxDpPunkte.UseVisualStyleBackColor = true;
            // 
            // groupBoxLuecken
            // 
            this.groupBoxLuecken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxLuecken.Controls.Add(this._lueckenFormatControl);
            this.groupBoxLuecken.Location = new Point(313, 3);
            this.groupBoxLuecken.Margin = new Padding(3, 3, 3, 3);
            this.groupBoxLuecken.Name = "groupBoxLuecken";
            this.groupBoxLuecken.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxLuecken.Size = new Size(246, 320);
            this.groupBoxLuecken.TabIndex = 101;
            this.groupBoxLuecken.TabStop = false;
            this.groupBoxLuecken.Text = "Lückendarstellung";
            // 
            // _lueckenFormatControl
            // 
            this._lueckenFormatControl.Dock = DockStyle.Fill;
            this._lueckenFormatControl.Location = new Point(5, 22);
            this._lueckenFormatControl.Margin = new Padding(5, 3, 5, 3);
            this._lueckenFormatControl.Name = "_lueckenFormatControl";
            this._lueckenFormatControl.Size = new Size(238, 291);
            this._lueckenFormatControl.TabIndex = 0;
            // 
            // numberSeparatorControlMengen
            // 
            this.numberSeparatorControlMengen.Dock = DockStyle.Fill;
            this.numberSeparatorControlMengen.Location = new Point(314, 329);
            this.numberSeparatorControlMengen.Margin = new Padding(5, 3, 5, 3);
            this.numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            this.numberSeparatorControlMengen.Size = new Size(244, 84);
            this.numberSeparatorControlMengen.TabIndex = 100;
            // 
            // fontControl
            // 
            this.fontControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fontControl.Location = new Point(5, 3);
            this.fontControl.Margin = new Padding(5, 3, 5, 3);
            this.fontControl.Name = "fontControl";
            this.tableLayoutPanelSettings.SetRowSpan(this.fontControl, 1);
            this.fontControl.Size = new Size(299, 500);
            this.fontControl.TabIndex = 0;
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new Point(307, 516);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Role = ButtonRole.Secondary;
            this.buttonSelectAll.TabIndex = 102;
            this.buttonSelectAll.Text = "Alles auswählen";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += this.buttonSelectAll_Click;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 308F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxSettings, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonApply, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonClose, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxPrintouts, 1, 0);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.Size = new Size(985, 588);
            this.tableLayoutPanelMain.TabIndex = 103;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSettings.Controls.Add(this.tableLayoutPanelSettings);
            this.groupBoxSettings.Location = new Point(4, 3);
            this.groupBoxSettings.Margin = new Padding(3, 3, 3, 3);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxSettings.Size = new Size(563, 552);
            this.groupBoxSettings.TabIndex = 0;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Format-Einstellungen";
            // 
            // tableLayoutPanelSettings
            // 
            this.tableLayoutPanelSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelSettings.ColumnCount = 2;
            this.tableLayoutPanelSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanelSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableLayoutPanelSettings.Controls.Add(this.fontControl, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxLuecken, 1, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.numberSeparatorControlMengen, 0, 1);
            this.tableLayoutPanelSettings.Controls.Add(this.numberSeparatorControlPreise, 1, 1);
            this.tableLayoutPanelSettings.Location = new Point(0, 22);
            this.tableLayoutPanelSettings.Margin = new Padding(3, 3, 3, 3);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.tableLayoutPanelSettings.RowCount = 2;
            this.tableLayoutPanelSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 126F));
            this.tableLayoutPanelSettings.Size = new Size(563, 526);
            this.tableLayoutPanelSettings.TabIndex = 0;
            // 
            // numberSeparatorControlPreise
            // 
            this.numberSeparatorControlPreise.Dock = DockStyle.Fill;
            this.numberSeparatorControlPreise.Location = new Point(314, 419);
            this.numberSeparatorControlPreise.Margin = new Padding(5, 3, 5, 3);
            this.numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
            this.numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            this.tableLayoutPanelSettings.SetRowSpan(this.numberSeparatorControlPreise, 1);
            this.numberSeparatorControlPreise.Size = new Size(244, 104);
            this.numberSeparatorControlPreise.TabIndex = 102;
            // 
            // groupBoxPrintouts
            // 
            this.groupBoxPrintouts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxPrintouts, 2);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxKostenmengenauswertung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpSollIst);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpAbrechnungEinzelrechnung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpAbrechnungAbschlag);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpBauzeitplan);
            this.groupBoxPrintouts.Controls.Add(this.buttonSelectAll);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpAusschreibung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpPunkte);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpAngebot);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpBieterlueckenvergleich);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpKostenschaetzung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpSpiegelSonderauswertung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpMengenberechnung);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpPreistabellen);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpAuftragslv);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpSiGeBauzeitplan);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpProtokoll);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpPosSpiegel);
            this.groupBoxPrintouts.Controls.Add(this.checkBoxDpStammdaten);
            this.groupBoxPrintouts.Location = new Point(575, 3);
            this.groupBoxPrintouts.Margin = new Padding(3, 3, 3, 3);
            this.groupBoxPrintouts.Name = "groupBoxPrintouts";
            this.groupBoxPrintouts.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxPrintouts.Size = new Size(406, 552);
            this.groupBoxPrintouts.TabIndex = 1;
            this.groupBoxPrintouts.TabStop = false;
            this.groupBoxPrintouts.Text = "Ausdrucke";
            // 
            // checkBoxKostenmengenauswertung
            // 
            this.checkBoxKostenmengenauswertung.AutoSize = true;
            this.checkBoxKostenmengenauswertung.Location = new Point(12, 482);
            this.checkBoxKostenmengenauswertung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxKostenmengenauswertung.Name = "checkBoxKostenmengenauswertung";
            this.checkBoxKostenmengenauswertung.Size = new Size(168, 19);
            this.checkBoxKostenmengenauswertung.TabIndex = 106;
            this.checkBoxKostenmengenauswertung.Text = "Kostenmengenauswertung";
            this.checkBoxKostenmengenauswertung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpSollIst
            // 
            this.checkBoxDpSollIst.AutoSize = true;
            this.checkBoxDpSollIst.Location = new Point(13, 457);
            this.checkBoxDpSollIst.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpSollIst.Name = "checkBoxDpSollIst";
            this.checkBoxDpSollIst.Size = new Size(125, 19);
            this.checkBoxDpSollIst.TabIndex = 105;
            this.checkBoxDpSollIst.Text = "SOLL-IST Vergleich";
            this.checkBoxDpSollIst.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpAbrechnungEinzelrechnung
            // 
            this.checkBoxDpAbrechnungEinzelrechnung.AutoSize = true;
            this.checkBoxDpAbrechnungEinzelrechnung.Location = new Point(12, 418);
            this.checkBoxDpAbrechnungEinzelrechnung.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpAbrechnungEinzelrechnung.Name = "checkBoxDpAbrechnungEinzelrechnung";
            this.checkBoxDpAbrechnungEinzelrechnung.Size = new Size(107, 19);
            this.checkBoxDpAbrechnungEinzelrechnung.TabIndex = 104;
            this.checkBoxDpAbrechnungEinzelrechnung.Text = "Einzelrechnung";
            this.checkBoxDpAbrechnungEinzelrechnung.UseVisualStyleBackColor = true;
            // 
            // checkBoxDpAbrechnungAbschlag
            // 
            this.checkBoxDpAbrechnungAbschlag.AutoSize = true;
            this.checkBoxDpAbrechnungAbschlag.Location = new Point(12, 393);
            this.checkBoxDpAbrechnungAbschlag.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxDpAbrechnungAbschlag.Name = "checkBoxDpAbrechnungAbschlag";
            this.checkBoxDpAbrechnungAbschlag.Size = new Size(198, 19);
            this.checkBoxDpAbrechnungAbschlag.TabIndex = 103;
            this.checkBoxDpAbrechnungAbschlag.Text = "Abschlags/Teil/Schlussrechnung";
            this.checkBoxDpAbrechnungAbschlag.UseVisualStyleBackColor = true;
            // 
            // FormAdvancedOptionsPrint
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(1220, 620);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Margin = new Padding(4, 3, 4, 3);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1236, 659);
            this.Name = "FormAdvancedOptionsPrint";
            this.Text = "Schriftarten für Ausdruck global festlegen";
            this.FormClosing += this.FormAdvancedOptionsPrint_FormClosing;
            this.Load += this.FormAdvancedOptionsPrint_Load;
            this.groupBoxLuecken.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.tableLayoutPanelSettings.ResumeLayout(false);
            this.groupBoxPrintouts.ResumeLayout(false);
            this.groupBoxPrintouts.PerformLayout();
            InitializeStandardLayout();
            this.ResumeLayout(false);
        }
    }
}
