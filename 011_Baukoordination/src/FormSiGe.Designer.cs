using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using DevExpress.XtraScheduler;
using System.IO.Compression;
using Baukoordination.Properties;

namespace Baukoordination;

// ReSharper disable once InconsistentNaming
public partial class FormSiGe : AvaForm
{
    private System.ComponentModel.IContainer components;
    private DevExpress.Utils.ToolTipController toolTipController;
    private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
    private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
    private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
    private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
    private System.Windows.Forms.ToolStripContentPanel ContentPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private AvaMenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem menuDatei;
    private System.Windows.Forms.ToolStripMenuItem menuDateiNeu;
    private System.Windows.Forms.ToolStripMenuItem menuDateiSiGePlanOeffnen;
    private System.Windows.Forms.ToolStripMenuItem menuDateiSigePlanSpeichern;
    private System.Windows.Forms.ToolStripMenuItem menuDateiSigePlanSpeichernUnter;
    private System.Windows.Forms.ToolStripMenuItem menuDateiVorlageSpeichern;
    private System.Windows.Forms.ToolStripSeparator menuDateiSeperator1;
    private System.Windows.Forms.ToolStripMenuItem menuDateiVorlageOeffnen;
    private System.Windows.Forms.ToolStripSeparator menuDateiSeparator2;
    private System.Windows.Forms.ToolStripSeparator menuDateiSeparator3;
    private System.Windows.Forms.ToolStripMenuItem menuDateiBeenden;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeiten;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenProjektdaten;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenProjektdatenBeteiligteFirmen;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenVariablen;
    private System.Windows.Forms.ToolStripSeparator menuBearbeitenSeperator1;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenDeckblatt;
    /// <summary>
    /// The "Dokumente" item is wired to menuBearbeitenVorankuendigung_Click, and "Maßnahmenplan"
    /// under Drucken is wired to menuDruckenTexte_Click. Handler names do not match item names
    /// here.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenDokumente;
    private System.Windows.Forms.ToolStripSeparator menuBearbeitenSeperator2;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenInsertPosition;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenRemovePosition;
    private System.Windows.Forms.ToolStripSeparator menuBearbeitenSeperator3;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenMassnahmenBeauftragen;
    private System.Windows.Forms.ToolStripMenuItem menuBearbeitenBauzeitBearbeiten;
    private System.Windows.Forms.ToolStripMenuItem menuAnsicht;
    private System.Windows.Forms.ToolStripMenuItem menuAnsichtEigenschaften;
    private System.Windows.Forms.ToolStripSeparator menuAnsichtSeperator1;
    private System.Windows.Forms.ToolStripMenuItem menuAnsichtZeigeEinAus;
    private System.Windows.Forms.ToolStripMenuItem menuAnsichtZeigePositionsnummer;
    private System.Windows.Forms.ToolStripMenuItem menuDrucken;
    private System.Windows.Forms.ToolStripMenuItem menuDruckenBauzeitplan;
    private System.Windows.Forms.ToolStripMenuItem menuDruckenMassnahmenplan;
    private System.Windows.Forms.ToolStripMenuItem menuDruckenPruefliste;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem menuDruckenGemeinsameMassnahmen;
    private System.Windows.Forms.ToolStripMenuItem menuDruckenMassnahmenFuture;
    private System.Windows.Forms.ToolStripMenuItem menuEinstellungen;
    private System.Windows.Forms.ToolStripMenuItem menuEinstellungenOptionen;
    private System.Windows.Forms.ToolStripSeparator menuEinstellungenSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuEinstellungenBackupRestore;
    private System.Windows.Forms.ToolStripMenuItem menuHilfe;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeInhalt;
    private System.Windows.Forms.ToolStripSeparator menuHilfeSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeInfo;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeFernwartungStarten;
    private System.Windows.Forms.ToolStripSeparator menuHileSeparator2;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeNachUpdatesSuchen;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeVorlagenAktualisieren;
    private System.Windows.Forms.ToolStripSeparator menuHilfeSeparator3;
    private System.Windows.Forms.ToolStripMenuItem menuHilfeBkAlt;
    /// <summary>
    /// Panel2 gets no controls here, so its contents are added at runtime.
    /// </summary>
    private System.Windows.Forms.SplitContainer splitContainerMainBauzeit;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMainPart;
    private Baukoordination.UiControls.SiGeBtSelector siGeBtSelector;
    /// <summary>
    /// Both CheckedChanged and Click are handled. A programmatic change to Checked raises only
    /// CheckedChanged, while a user click raises both.
    /// </summary>
    private AvaToggleButton checkBoxBauzeit;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVorlageBar;
    /// <summary>
    /// Starts hidden, so something at runtime must show it once a template is in use.
    /// </summary>
    private AvaButton buttonRemoveTemplate;
    private AvaToggleButton checkButtonTemplate;
    private AbisTextBox textBoxTemplate;
    private System.Windows.Forms.SplitContainer splitContainerVorlageMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplateAction;
    private AvaButton buttonInsert;
    /// <summary>
    /// This is the only filter with ButtonNextEnabled. Both FilterTextChanged and ButtonNextPressed
    /// go to the same handler, so that handler must cope with being raised by either event.
    /// </summary>
    private FilterControl filterControlTemplate;
    /// <summary>
    /// The grids run in VirtualMode, so cell values come from code on demand rather than from
    /// stored rows.
    /// </summary>
    private Baukoordination.UiControls.AvaDataGridViewBauzeit dataGridViewSelection;
    private System.Windows.Forms.CheckBox checkBoxFreeInsert;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGrid;
    private Baukoordination.UiControls.AvaDataGridViewBauzeit dataGridViewMassnahmenSiGe;
    private AvaButton buttonNew;
    private AvaButton buttonDelete;
    private AvaButton buttonEdit;
    private FilterControl filterControl;
    private AvaButton buttonCopy;
    private AbisTextBox textBoxMassnahmenCount;
    private System.Windows.Forms.TabPage tabPageUnited;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGridGemeinsam;
    /// <summary>
    /// Unlike the other two measure grids, this grid has no edit, clipboard or selection handlers
    /// attached here, and its tab has no buttons.
    /// </summary>
    private AvaDataGridView dataGridViewMassnahmenGemeinsam;
    private System.Windows.Forms.TabPage tabPageZukuenftige;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGridFuture;
    /// <summary>
    /// The New, Delete and Edit buttons on the future-measures tab use the same click handlers as
    /// the main tab's buttons. Those handlers therefore have to work out which grid is meant. Copy
    /// is the exception and has its own handler, buttonCopyFuture_Click.
    /// </summary>
    private AvaButton buttonNewFuture;
    private AvaButton buttonDeleteFuture;
    private Baukoordination.UiControls.AvaDataGridViewBauzeit dataGridViewMassnahmenZukunft;
    private AvaButton buttonEditFuture;
    /// <summary>
    /// This filter shares filterControlProject_FilterTextChanged with the main tab's filter. That
    /// handler serves both grids.
    /// </summary>
    private FilterControl filterControlFuture;
    private AvaButton buttonCopyFuture;
    /// <summary>
    /// No Interval is set and the timer is not enabled here. Both must be set before autosave can
    /// ever tick.
    /// </summary>
    private System.Windows.Forms.Timer timerAutosave;
    private System.Windows.Forms.StatusStrip statusStrip1;
    /// <summary>
    /// A marquee bar that starts hidden. It shows activity, not a percentage.
    /// </summary>
    private System.Windows.Forms.ToolStripProgressBar progressBar;
    /// <summary>
    /// ClearTimeMs 3500 clears a shown message after 3.5 seconds.
    /// </summary>
    private AvaStatusLabel statusLabel;

    /// <summary>
    /// Builds the whole form. Every container is suspended, and every grid or split container gets
    /// BeginInit, before any property is set, and each is resumed or gets EndInit at the end. This
    /// lets sizes, splitter distances and column spans apply in one layout pass instead of against
    /// half-built parents. New controls must follow the same bracket.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        var dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        toolTipController = new DevExpress.Utils.ToolTipController(components);
        BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
        TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
        RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
        LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
        ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        menuStrip = new AvaMenuStrip();
        menuDatei = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiNeu = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiSiGePlanOeffnen = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiSigePlanSpeichern = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiSigePlanSpeichernUnter = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiVorlageSpeichern = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiSeperator1 = new System.Windows.Forms.ToolStripSeparator();
        menuDateiVorlageOeffnen = new System.Windows.Forms.ToolStripMenuItem();
        menuDateiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        menuDateiSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        menuDateiBeenden = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenProjektdaten = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenProjektdatenBeteiligteFirmen = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenVariablen = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenSeperator1 = new System.Windows.Forms.ToolStripSeparator();
        menuBearbeitenDeckblatt = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenDokumente = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenSeperator2 = new System.Windows.Forms.ToolStripSeparator();
        menuBearbeitenInsertPosition = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenRemovePosition = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenSeperator3 = new System.Windows.Forms.ToolStripSeparator();
        menuBearbeitenMassnahmenBeauftragen = new System.Windows.Forms.ToolStripMenuItem();
        menuBearbeitenBauzeitBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
        menuAnsicht = new System.Windows.Forms.ToolStripMenuItem();
        menuAnsichtEigenschaften = new System.Windows.Forms.ToolStripMenuItem();
        menuAnsichtSeperator1 = new System.Windows.Forms.ToolStripSeparator();
        menuAnsichtZeigeEinAus = new System.Windows.Forms.ToolStripMenuItem();
        menuAnsichtZeigePositionsnummer = new System.Windows.Forms.ToolStripMenuItem();
        menuDrucken = new System.Windows.Forms.ToolStripMenuItem();
        menuDruckenBauzeitplan = new System.Windows.Forms.ToolStripMenuItem();
        menuDruckenMassnahmenplan = new System.Windows.Forms.ToolStripMenuItem();
        menuDruckenPruefliste = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
        menuDruckenGemeinsameMassnahmen = new System.Windows.Forms.ToolStripMenuItem();
        menuDruckenMassnahmenFuture = new System.Windows.Forms.ToolStripMenuItem();
        menuEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
        menuEinstellungenOptionen = new System.Windows.Forms.ToolStripMenuItem();
        menuEinstellungenSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        menuEinstellungenBackupRestore = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfe = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfeInhalt = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        menuHilfeInfo = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfeFernwartungStarten = new System.Windows.Forms.ToolStripMenuItem();
        menuHileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        menuHilfeNachUpdatesSuchen = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfeVorlagenAktualisieren = new System.Windows.Forms.ToolStripMenuItem();
        menuHilfeSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        menuHilfeBkAlt = new System.Windows.Forms.ToolStripMenuItem();
        splitContainerMainBauzeit = new System.Windows.Forms.SplitContainer();
        tableLayoutPanelMainPart = new System.Windows.Forms.TableLayoutPanel();
        siGeBtSelector = new Baukoordination.UiControls.SiGeBtSelector();
        tableLayoutPanelVorlageBar = new System.Windows.Forms.TableLayoutPanel();
        checkBoxBauzeit = new AvaToggleButton();
        buttonRemoveTemplate = new AvaButton();
        checkButtonTemplate = new AvaToggleButton();
        textBoxTemplate = new AbisTextBox();
        splitContainerVorlageMain = new System.Windows.Forms.SplitContainer();
        tableLayoutPanelTemplateAction = new System.Windows.Forms.TableLayoutPanel();
        buttonInsert = new AvaButton();
        filterControlTemplate = new FilterControl();
        dataGridViewSelection = new Baukoordination.UiControls.AvaDataGridViewBauzeit();
        checkBoxFreeInsert = new System.Windows.Forms.CheckBox();
        tabControl = new System.Windows.Forms.TabControl();
        tabPageMain = new System.Windows.Forms.TabPage();
        tableLayoutPanelGrid = new System.Windows.Forms.TableLayoutPanel();
        dataGridViewMassnahmenSiGe = new Baukoordination.UiControls.AvaDataGridViewBauzeit();
        buttonNew = new AvaButton();
        buttonDelete = new AvaButton();
        buttonEdit = new AvaButton();
        filterControl = new FilterControl();
        buttonCopy = new AvaButton();
        textBoxMassnahmenCount = new AbisTextBox();
        tabPageUnited = new System.Windows.Forms.TabPage();
        tableLayoutPanelGridGemeinsam = new System.Windows.Forms.TableLayoutPanel();
        dataGridViewMassnahmenGemeinsam = new AvaDataGridView();
        tabPageZukuenftige = new System.Windows.Forms.TabPage();
        tableLayoutPanelGridFuture = new System.Windows.Forms.TableLayoutPanel();
        buttonNewFuture = new AvaButton();
        buttonDeleteFuture = new AvaButton();
        dataGridViewMassnahmenZukunft = new Baukoordination.UiControls.AvaDataGridViewBauzeit();
        buttonEditFuture = new AvaButton();
        filterControlFuture = new FilterControl();
        buttonCopyFuture = new AvaButton();
        timerAutosave = new System.Windows.Forms.Timer(components);
        statusStrip1 = new System.Windows.Forms.StatusStrip();
        progressBar = new System.Windows.Forms.ToolStripProgressBar();
        statusLabel = new AvaStatusLabel();
        tableLayoutPanel.SuspendLayout();
        menuStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainerMainBauzeit).BeginInit();
        splitContainerMainBauzeit.Panel1.SuspendLayout();
        splitContainerMainBauzeit.Panel2.SuspendLayout();
        splitContainerMainBauzeit.SuspendLayout();
        tableLayoutPanelMainPart.SuspendLayout();
        tableLayoutPanelVorlageBar.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainerVorlageMain).BeginInit();
        splitContainerVorlageMain.Panel1.SuspendLayout();
        splitContainerVorlageMain.Panel2.SuspendLayout();
        splitContainerVorlageMain.SuspendLayout();
        tableLayoutPanelTemplateAction.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewSelection).BeginInit();
        tabControl.SuspendLayout();
        tabPageMain.SuspendLayout();
        tableLayoutPanelGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenSiGe).BeginInit();
        tabPageUnited.SuspendLayout();
        tableLayoutPanelGridGemeinsam.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenGemeinsam).BeginInit();
        tabPageZukuenftige.SuspendLayout();
        tableLayoutPanelGridFuture.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenZukunft).BeginInit();
        statusStrip1.SuspendLayout();
        SuspendLayout();
        // 
        // toolTipController
        // 
        toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
        toolTipController.BeforeShow += toolTipController_BeforeShow;
        // 
        // BottomToolStripPanel
        // 
        BottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        BottomToolStripPanel.Location = new System.Drawing.Point(0, 451);
        BottomToolStripPanel.Name = "BottomToolStripPanel";
        BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        BottomToolStripPanel.Size = new System.Drawing.Size(1184, 0);
        // 
        // TopToolStripPanel
        // 
        TopToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
        TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
        TopToolStripPanel.Name = "TopToolStripPanel";
        TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        TopToolStripPanel.Size = new System.Drawing.Size(1184, 0);
        // 
        // RightToolStripPanel
        // 
        RightToolStripPanel.Dock = System.Windows.Forms.DockStyle.Right;
        RightToolStripPanel.Location = new System.Drawing.Point(1184, 0);
        RightToolStripPanel.Name = "RightToolStripPanel";
        RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
        RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
        RightToolStripPanel.Size = new System.Drawing.Size(0, 451);
        // 
        // LeftToolStripPanel
        // 
        LeftToolStripPanel.Dock = System.Windows.Forms.DockStyle.Left;
        LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
        LeftToolStripPanel.Name = "LeftToolStripPanel";
        LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
        LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
        LeftToolStripPanel.Size = new System.Drawing.Size(300, 451);
        // 
        // ContentPanel
        // 
        ContentPanel.Size = new System.Drawing.Size(884, 451);
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 1;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(menuStrip, 0, 0);
        tableLayoutPanel.Controls.Add(splitContainerMainBauzeit, 0, 1);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new System.Drawing.Size(1381, 584);
        tableLayoutPanel.TabIndex = 29;        
        // 
        // menuStrip
        // 
        menuStrip.Dock = System.Windows.Forms.DockStyle.None;
        menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuDatei, menuBearbeiten, menuAnsicht, menuDrucken, menuEinstellungen, menuHilfe });
        menuStrip.Location = new System.Drawing.Point(0, 0);
        menuStrip.Name = "menuStrip";
        menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
        menuStrip.Size = new System.Drawing.Size(386, 24);
        menuStrip.TabIndex = 27;
        // 
        // menuDatei
        // 
        menuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuDateiNeu, menuDateiSiGePlanOeffnen, menuDateiSigePlanSpeichern, menuDateiSigePlanSpeichernUnter, menuDateiVorlageSpeichern, menuDateiSeperator1, menuDateiVorlageOeffnen, menuDateiSeparator2, menuDateiSeparator3, menuDateiBeenden });
        menuDatei.Name = "menuDatei";
        menuDatei.Size = new System.Drawing.Size(46, 20);
        menuDatei.Text = "Datei";
        // 
        // menuDateiNeu
        // 
        menuDateiNeu.Name = "menuDateiNeu";
        menuDateiNeu.Size = new System.Drawing.Size(239, 22);
        menuDateiNeu.Text = "Neu";
        menuDateiNeu.Click += menuDateiNeu_Click;
        // 
        // menuDateiSiGePlanOeffnen
        // 
        menuDateiSiGePlanOeffnen.Name = "menuDateiSiGePlanOeffnen";
        menuDateiSiGePlanOeffnen.Size = new System.Drawing.Size(239, 22);
        menuDateiSiGePlanOeffnen.Text = "Öffnen";
        menuDateiSiGePlanOeffnen.Click += menuDateiSiGePlanOeffnen_Click;
        // 
        // menuDateiSigePlanSpeichern
        // 
        menuDateiSigePlanSpeichern.Image = Resources.Save_6530;
        menuDateiSigePlanSpeichern.Name = "menuDateiSigePlanSpeichern";
        menuDateiSigePlanSpeichern.Size = new System.Drawing.Size(239, 22);
        menuDateiSigePlanSpeichern.Text = "Speichern ...";
        menuDateiSigePlanSpeichern.Click += menuDateiSiGePlanSpeichern_Click;
        // 
        // menuDateiSigePlanSpeichernUnter
        // 
        menuDateiSigePlanSpeichernUnter.Name = "menuDateiSigePlanSpeichernUnter";
        menuDateiSigePlanSpeichernUnter.Size = new System.Drawing.Size(239, 22);
        menuDateiSigePlanSpeichernUnter.Text = "Speichern unter ...";
        menuDateiSigePlanSpeichernUnter.Click += menuDateiSiGePlanSpeichernUnter_Click;
        // 
        // menuDateiVorlageSpeichern
        // 
        menuDateiVorlageSpeichern.Name = "menuDateiVorlageSpeichern";
        menuDateiVorlageSpeichern.Size = new System.Drawing.Size(239, 22);
        menuDateiVorlageSpeichern.Text = "Projekt als Vorlage speichern ....";
        menuDateiVorlageSpeichern.Click += menuDateiVorlageSpeichern_Click;
        // 
        // menuDateiSeperator1
        // 
        menuDateiSeperator1.Name = "menuDateiSeperator1";
        menuDateiSeperator1.Size = new System.Drawing.Size(236, 6);
        // 
        // menuDateiVorlageOeffnen
        // 
        menuDateiVorlageOeffnen.Name = "menuDateiVorlageOeffnen";
        menuDateiVorlageOeffnen.Size = new System.Drawing.Size(239, 22);
        menuDateiVorlageOeffnen.Text = "Vorlagen öffnen...";
        menuDateiVorlageOeffnen.Click += menuDateiVorlageOeffnen_Click;
        // 
        // menuDateiSeparator2
        // 
        menuDateiSeparator2.Name = "menuDateiSeparator2";
        menuDateiSeparator2.Size = new System.Drawing.Size(236, 6);
        // 
        // menuDateiSeparator3
        // 
        menuDateiSeparator3.Name = "menuDateiSeparator3";
        menuDateiSeparator3.Size = new System.Drawing.Size(236, 6);
        // 
        // menuDateiBeenden
        // 
        menuDateiBeenden.Name = "menuDateiBeenden";
        menuDateiBeenden.Size = new System.Drawing.Size(239, 22);
        menuDateiBeenden.Text = "Beenden";
        menuDateiBeenden.Click += menuDateiBeenden_Click;
        // 
        // menuBearbeiten
        // 
        menuBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuBearbeitenProjektdaten, menuBearbeitenProjektdatenBeteiligteFirmen, menuBearbeitenVariablen, menuBearbeitenSeperator1, menuBearbeitenDeckblatt, menuBearbeitenDokumente, menuBearbeitenSeperator2, menuBearbeitenInsertPosition, menuBearbeitenRemovePosition, menuBearbeitenSeperator3, menuBearbeitenMassnahmenBeauftragen, menuBearbeitenBauzeitBearbeiten });
        menuBearbeiten.Name = "menuBearbeiten";
        menuBearbeiten.Size = new System.Drawing.Size(75, 20);
        menuBearbeiten.Text = "Bearbeiten";
        // 
        // menuBearbeitenProjektdaten
        // 
        menuBearbeitenProjektdaten.Name = "menuBearbeitenProjektdaten";
        menuBearbeitenProjektdaten.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenProjektdaten.Text = "Projektdaten ...";
        menuBearbeitenProjektdaten.Click += menuBearbeitenProjektdaten_Click;
        // 
        // menuBearbeitenProjektdatenBeteiligteFirmen
        // 
        menuBearbeitenProjektdatenBeteiligteFirmen.Name = "menuBearbeitenProjektdatenBeteiligteFirmen";
        menuBearbeitenProjektdatenBeteiligteFirmen.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenProjektdatenBeteiligteFirmen.Text = "Beteilige Firmen ...";
        menuBearbeitenProjektdatenBeteiligteFirmen.Click += menuBearbeitenProjektdatenBeteiligteFirmen_Click;
        // 
        // menuBearbeitenVariablen
        // 
        menuBearbeitenVariablen.Image = Resources.ava_variable_16;
        menuBearbeitenVariablen.Name = "menuBearbeitenVariablen";
        menuBearbeitenVariablen.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenVariablen.Text = "Variablen ...";
        menuBearbeitenVariablen.Click += menuBearbeitenVariablen_Click;
        // 
        // menuBearbeitenSeperator1
        // 
        menuBearbeitenSeperator1.Name = "menuBearbeitenSeperator1";
        menuBearbeitenSeperator1.Size = new System.Drawing.Size(320, 6);
        // 
        // menuBearbeitenDeckblatt
        // 
        menuBearbeitenDeckblatt.Name = "menuBearbeitenDeckblatt";
        menuBearbeitenDeckblatt.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenDeckblatt.Text = "Deckblatt ...";
        menuBearbeitenDeckblatt.Click += menuBearbeitenDeckblatt_Click;
        // 
        // menuBearbeitenDokumente
        // 
        menuBearbeitenDokumente.Name = "menuBearbeitenDokumente";
        menuBearbeitenDokumente.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenDokumente.Text = "Dokumente ...";
        menuBearbeitenDokumente.Click += menuBearbeitenVorankuendigung_Click;
        // 
        // menuBearbeitenSeperator2
        // 
        menuBearbeitenSeperator2.Name = "menuBearbeitenSeperator2";
        menuBearbeitenSeperator2.Size = new System.Drawing.Size(320, 6);
        // 
        // menuBearbeitenInsertPosition
        // 
        menuBearbeitenInsertPosition.Name = "menuBearbeitenInsertPosition";
        menuBearbeitenInsertPosition.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenInsertPosition.Text = "Position in Vorlage einfügen";
        menuBearbeitenInsertPosition.Click += menuBearbeitenInsertPosition_Click;
        // 
        // menuBearbeitenRemovePosition
        // 
        menuBearbeitenRemovePosition.Name = "menuBearbeitenRemovePosition";
        menuBearbeitenRemovePosition.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenRemovePosition.Text = "Position aus Vorlage entfernen";
        menuBearbeitenRemovePosition.Click += menuBearbeitenRemovePosition_Click;
        // 
        // menuBearbeitenSeperator3
        // 
        menuBearbeitenSeperator3.Name = "menuBearbeitenSeperator3";
        menuBearbeitenSeperator3.Size = new System.Drawing.Size(320, 6);
        // 
        // menuBearbeitenMassnahmenBeauftragen
        // 
        menuBearbeitenMassnahmenBeauftragen.Name = "menuBearbeitenMassnahmenBeauftragen";
        menuBearbeitenMassnahmenBeauftragen.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenMassnahmenBeauftragen.Text = "Maßnahmen beauftragen ...";
        menuBearbeitenMassnahmenBeauftragen.Click += menuBearbeitenMassnahmenBeauftragen_Click;
        // 
        // menuBearbeitenBauzeitBearbeiten
        // 
        menuBearbeitenBauzeitBearbeiten.Name = "menuBearbeitenBauzeitBearbeiten";
        menuBearbeitenBauzeitBearbeiten.Size = new System.Drawing.Size(323, 22);
        menuBearbeitenBauzeitBearbeiten.Text = "Bauzeit für gewählte Maßnahmen bearbeiten ...";
        menuBearbeitenBauzeitBearbeiten.Click += menuBearbeitenBauzeitBearbeiten_Click;
        // 
        // menuAnsicht
        // 
        menuAnsicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuAnsichtEigenschaften, menuAnsichtSeperator1, menuAnsichtZeigeEinAus, menuAnsichtZeigePositionsnummer });
        menuAnsicht.Name = "menuAnsicht";
        menuAnsicht.Size = new System.Drawing.Size(59, 20);
        menuAnsicht.Text = "Ansicht";
        // 
        // menuAnsichtEigenschaften
        // 
        menuAnsichtEigenschaften.Name = "menuAnsichtEigenschaften";
        menuAnsichtEigenschaften.Size = new System.Drawing.Size(200, 22);
        menuAnsichtEigenschaften.Text = "Eigenschaften";
        menuAnsichtEigenschaften.Click += menuAnsichtEigenschaften_Click;
        // 
        // menuAnsichtSeperator1
        // 
        menuAnsichtSeperator1.Name = "menuAnsichtSeperator1";
        menuAnsichtSeperator1.Size = new System.Drawing.Size(197, 6);
        // 
        // menuAnsichtZeigeEinAus
        // 
        menuAnsichtZeigeEinAus.Checked = true;
        menuAnsichtZeigeEinAus.CheckState = System.Windows.Forms.CheckState.Checked;
        menuAnsichtZeigeEinAus.Name = "menuAnsichtZeigeEinAus";
        menuAnsichtZeigeEinAus.Size = new System.Drawing.Size(200, 22);
        menuAnsichtZeigeEinAus.Text = "Zeige Ein/Aus";
        menuAnsichtZeigeEinAus.Click += menuAnsichtZeigeEinAus_Click;
        // 
        // menuAnsichtZeigePositionsnummer
        // 
        menuAnsichtZeigePositionsnummer.Checked = true;
        menuAnsichtZeigePositionsnummer.CheckState = System.Windows.Forms.CheckState.Checked;
        menuAnsichtZeigePositionsnummer.Name = "menuAnsichtZeigePositionsnummer";
        menuAnsichtZeigePositionsnummer.Size = new System.Drawing.Size(200, 22);
        menuAnsichtZeigePositionsnummer.Text = "Zeige Positionsnummer";
        menuAnsichtZeigePositionsnummer.Click += menuAnsichtZeigePositionsnummer_Click;
        // 
        // menuDrucken
        // 
        menuDrucken.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuDruckenBauzeitplan,
            menuDruckenMassnahmenplan,
            menuDruckenPruefliste,
            toolStripMenuItem4,
            menuDruckenGemeinsameMassnahmen,
            menuDruckenMassnahmenFuture});
        menuDrucken.Name = "menuDrucken";
        menuDrucken.Size = new System.Drawing.Size(63, 20);
        menuDrucken.Text = "Drucken";
        // 
        // menuDruckenBauzeitplan
        // 
        menuDruckenBauzeitplan.Name = "menuDruckenBauzeitplan";
        menuDruckenBauzeitplan.Size = new System.Drawing.Size(226, 22);
        menuDruckenBauzeitplan.Text = "Bauzeitplan ...";
        menuDruckenBauzeitplan.Click += menuDruckenBauzeitplan_Click;
        // 
        // menuDruckenMassnahmenplan
        // 
        menuDruckenMassnahmenplan.Name = "menuDruckenMassnahmenplan";
        menuDruckenMassnahmenplan.Size = new System.Drawing.Size(226, 22);
        menuDruckenMassnahmenplan.Text = "Maßnahmenplan ...";
        menuDruckenMassnahmenplan.Click += menuDruckenTexte_Click;
        // 
        // menuDruckenPruefliste
        // 
        menuDruckenPruefliste.Name = "menuDruckenPruefliste";
        menuDruckenPruefliste.Size = new System.Drawing.Size(226, 22);
        menuDruckenPruefliste.Text = "Prüfliste ...";
        menuDruckenPruefliste.Click += menuDruckenPruefliste_Click;
        // 
        // toolStripMenuItem4
        // 
        toolStripMenuItem4.Name = "toolStripMenuItem4";
        toolStripMenuItem4.Size = new System.Drawing.Size(223, 6);
        // 
        // menuDruckenGemeinsameMassnahmen
        // 
        menuDruckenGemeinsameMassnahmen.Name = "menuDruckenGemeinsameMassnahmen";
        menuDruckenGemeinsameMassnahmen.Size = new System.Drawing.Size(226, 22);
        menuDruckenGemeinsameMassnahmen.Text = "Gemeinsame Maßnahmen ...";
        menuDruckenGemeinsameMassnahmen.Click += menuDruckenGemeinsameMassnahmen_Click;
        // 
        // menuDruckenMassnahmenFuture
        // 
        menuDruckenMassnahmenFuture.Name = "menuDruckenMassnahmenFuture";
        menuDruckenMassnahmenFuture.Size = new System.Drawing.Size(226, 22);
        menuDruckenMassnahmenFuture.Text = "Zukünftige Maßnahmen ...";
        menuDruckenMassnahmenFuture.Click += menuDruckenMassnahmenFuture_Click;
        // 
        // menuEinstellungen
        // 
        menuEinstellungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuEinstellungenOptionen, menuEinstellungenSeparator1, menuEinstellungenBackupRestore });
        menuEinstellungen.Name = "menuEinstellungen";
        menuEinstellungen.Size = new System.Drawing.Size(90, 20);
        menuEinstellungen.Text = "Einstellungen";
        // 
        // menuEinstellungenOptionen
        // 
        menuEinstellungenOptionen.Name = "menuEinstellungenOptionen";
        menuEinstellungenOptionen.Size = new System.Drawing.Size(238, 22);
        menuEinstellungenOptionen.Text = "Optionen ...";
        menuEinstellungenOptionen.Click += menuEinstellungenOptionen_Click;
        // 
        // menuEinstellungenSeparator1
        // 
        menuEinstellungenSeparator1.Name = "menuEinstellungenSeparator1";
        menuEinstellungenSeparator1.Size = new System.Drawing.Size(235, 6);
        // 
        // menuEinstellungenBackupRestore
        // 
        menuEinstellungenBackupRestore.Name = "menuEinstellungenBackupRestore";
        menuEinstellungenBackupRestore.Size = new System.Drawing.Size(238, 22);
        menuEinstellungenBackupRestore.Text = "Sicherung wiederherstellen ...";
        menuEinstellungenBackupRestore.Click += menuEinstellungenBackupRestore_Click;
        // 
        // menuHilfe
        // 
        menuHilfe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuHilfeInhalt, menuHilfeSeparator1, menuHilfeInfo, menuHilfeFernwartungStarten, menuHileSeparator2, menuHilfeNachUpdatesSuchen, menuHilfeVorlagenAktualisieren, menuHilfeSeparator3, menuHilfeBkAlt });
        menuHilfe.Name = "menuHilfe";
        menuHilfe.Size = new System.Drawing.Size(44, 20);
        menuHilfe.Text = "Hilfe";
        // 
        // menuHilfeInhalt
        // 
        menuHilfeInhalt.Name = "menuHilfeInhalt";
        menuHilfeInhalt.Size = new System.Drawing.Size(255, 22);
        menuHilfeInhalt.Text = "Inhalt";
        menuHilfeInhalt.Click += menuHilfeInhalt_Click;
        // 
        // menuHilfeSeparator1
        // 
        menuHilfeSeparator1.Name = "menuHilfeSeparator1";
        menuHilfeSeparator1.Size = new System.Drawing.Size(252, 6);
        // 
        // menuHilfeInfo
        // 
        menuHilfeInfo.Name = "menuHilfeInfo";
        menuHilfeInfo.Size = new System.Drawing.Size(255, 22);
        menuHilfeInfo.Text = "Info";
        menuHilfeInfo.Click += menuHilfeInfo_Click;
        // 
        // menuHilfeFernwartungStarten
        // 
        menuHilfeFernwartungStarten.Name = "menuHilfeFernwartungStarten";
        menuHilfeFernwartungStarten.Size = new System.Drawing.Size(255, 22);
        menuHilfeFernwartungStarten.Text = "Fernwartung starten ...";
        menuHilfeFernwartungStarten.Click += menuHilfeFernwartungStarten_Click;
        // 
        // menuHileSeparator2
        // 
        menuHileSeparator2.Name = "menuHileSeparator2";
        menuHileSeparator2.Size = new System.Drawing.Size(252, 6);
        // 
        // menuHilfeNachUpdatesSuchen
        // 
        menuHilfeNachUpdatesSuchen.Name = "menuHilfeNachUpdatesSuchen";
        menuHilfeNachUpdatesSuchen.Size = new System.Drawing.Size(255, 22);
        menuHilfeNachUpdatesSuchen.Text = "Nach Updates suchen ...";
        menuHilfeNachUpdatesSuchen.Click += menuHilfeNachUpdatesSuchen_Click;
        // 
        // menuHilfeVorlagenAktualisieren
        // 
        menuHilfeVorlagenAktualisieren.Name = "menuHilfeVorlagenAktualisieren";
        menuHilfeVorlagenAktualisieren.Size = new System.Drawing.Size(255, 22);
        menuHilfeVorlagenAktualisieren.Text = "Extras installieren ...";
        menuHilfeVorlagenAktualisieren.Click += menuHilfeVorlagenAktualisieren_Click;
        // 
        // menuHilfeSeparator3
        // 
        menuHilfeSeparator3.Name = "menuHilfeSeparator3";
        menuHilfeSeparator3.Size = new System.Drawing.Size(252, 6);
        // 
        // menuHilfeBkAlt
        // 
        menuHilfeBkAlt.Name = "menuHilfeBkAlt";
        menuHilfeBkAlt.Size = new System.Drawing.Size(255, 22);
        menuHilfeBkAlt.Text = "Zu Baukoordination (alt) wechseln";
        menuHilfeBkAlt.Click += menuHilfeBkAlt_Click;
        // 
        // splitContainerMainBauzeit
        // 
        splitContainerMainBauzeit.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainerMainBauzeit.Location = new System.Drawing.Point(3, 28);
        splitContainerMainBauzeit.Name = "splitContainerMainBauzeit";
        // 
        // splitContainerMainBauzeit.Panel1
        // 
        splitContainerMainBauzeit.Panel1.Controls.Add(tableLayoutPanelMainPart);
        splitContainerMainBauzeit.Size = new System.Drawing.Size(1375, 531);
        splitContainerMainBauzeit.SplitterDistance = 837;
        splitContainerMainBauzeit.SplitterWidth = 5;
        splitContainerMainBauzeit.TabIndex = 31;
        // 
        // tableLayoutPanelMainPart
        // 
        tableLayoutPanelMainPart.ColumnCount = 1;
        tableLayoutPanelMainPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMainPart.Controls.Add(siGeBtSelector, 0, 0);
        tableLayoutPanelMainPart.Controls.Add(tableLayoutPanelVorlageBar, 0, 1);
        tableLayoutPanelMainPart.Controls.Add(splitContainerVorlageMain, 0, 2);
        tableLayoutPanelMainPart.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMainPart.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMainPart.Name = "tableLayoutPanelMainPart";
        tableLayoutPanelMainPart.RowCount = 3;
        tableLayoutPanelMainPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelMainPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelMainPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMainPart.Size = new System.Drawing.Size(837, 531);
        tableLayoutPanelMainPart.TabIndex = 0;
        // 
        // siGeBtSelector
        // 
        siGeBtSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        siGeBtSelector.Location = new System.Drawing.Point(0, 0);
        siGeBtSelector.Margin = new System.Windows.Forms.Padding(0);
        siGeBtSelector.Name = "siGeBtSelector";
        siGeBtSelector.Size = new System.Drawing.Size(837, 30);
        siGeBtSelector.TabIndex = 31;
        // 
        // tableLayoutPanelVorlageBar
        // 
        tableLayoutPanelVorlageBar.ColumnCount = 4;
        tableLayoutPanelVorlageBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelVorlageBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelVorlageBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
        tableLayoutPanelVorlageBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelVorlageBar.Controls.Add(checkBoxBauzeit, 3, 0);
        tableLayoutPanelVorlageBar.Controls.Add(buttonRemoveTemplate, 2, 0);
        tableLayoutPanelVorlageBar.Controls.Add(checkButtonTemplate, 0, 0);
        tableLayoutPanelVorlageBar.Controls.Add(textBoxTemplate, 1, 0);
        tableLayoutPanelVorlageBar.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelVorlageBar.Location = new System.Drawing.Point(0, 30);
        tableLayoutPanelVorlageBar.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelVorlageBar.Name = "tableLayoutPanelVorlageBar";
        tableLayoutPanelVorlageBar.RowCount = 1;
        tableLayoutPanelVorlageBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelVorlageBar.Size = new System.Drawing.Size(837, 30);
        tableLayoutPanelVorlageBar.TabIndex = 29;
        // 
        // checkBoxBauzeit
        // 
        checkBoxBauzeit.Anchor = System.Windows.Forms.AnchorStyles.Left;
        checkBoxBauzeit.AutoSize = false;
        checkBoxBauzeit.Location = new System.Drawing.Point(734, 3);
        checkBoxBauzeit.Margin = new System.Windows.Forms.Padding(3);
        checkBoxBauzeit.Name = "checkBoxBauzeit";
        checkBoxBauzeit.Role = ButtonRole.Normal;
        checkBoxBauzeit.Size = new System.Drawing.Size(100, 24);
        checkBoxBauzeit.TabIndex = 48;
        checkBoxBauzeit.Text = "Bauzeit";
        checkBoxBauzeit.UseVisualStyleBackColor = true;
        checkBoxBauzeit.CheckedChanged += checkBoxBauzeit_CheckedChanged;
        checkBoxBauzeit.Click += checkBoxBauzeit_Click;
        // 
        // buttonRemoveTemplate
        // 
        buttonRemoveTemplate.Location = new System.Drawing.Point(696, 3);
        buttonRemoveTemplate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        buttonRemoveTemplate.Name = "buttonRemoveTemplate";
        buttonRemoveTemplate.Role = ButtonRole.Red;
        buttonRemoveTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonRemoveTemplate.TabIndex = 46;
        buttonRemoveTemplate.Text = "x";
        buttonRemoveTemplate.UseVisualStyleBackColor = true;
        buttonRemoveTemplate.Visible = false;
        buttonRemoveTemplate.Click += buttonRemoveTemplate_Click;
        // 
        // checkButtonTemplate
        // 
        checkButtonTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
        checkButtonTemplate.AutoSize = false;
        checkButtonTemplate.Location = new System.Drawing.Point(3, 3);
        checkButtonTemplate.Margin = new System.Windows.Forms.Padding(3);
        checkButtonTemplate.Name = "checkButtonTemplate";
        checkButtonTemplate.Role = ButtonRole.Normal;
        checkButtonTemplate.Size = new System.Drawing.Size(100, 24);
        checkButtonTemplate.TabIndex = 47;
        checkButtonTemplate.Text = "Vorlage";
        checkButtonTemplate.UseVisualStyleBackColor = true;
        checkButtonTemplate.CheckedChanged += checkButtonVorlagen_CheckedChanged;
        // 
        // textBoxTemplate
        // 
        textBoxTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxTemplate.Location = new System.Drawing.Point(109, 3);
        textBoxTemplate.Name = "textBoxTemplate";
        textBoxTemplate.ReadOnly = true;
        textBoxTemplate.Size = new System.Drawing.Size(581, 24);
        textBoxTemplate.TabIndex = 45;
        // 
        // splitContainerVorlageMain
        // 
        splitContainerVorlageMain.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainerVorlageMain.Location = new System.Drawing.Point(3, 63);
        splitContainerVorlageMain.Name = "splitContainerVorlageMain";
        // 
        // splitContainerVorlageMain.Panel1
        // 
        splitContainerVorlageMain.Panel1.Controls.Add(tableLayoutPanelTemplateAction);
        // 
        // splitContainerVorlageMain.Panel2
        // 
        splitContainerVorlageMain.Panel2.Controls.Add(tabControl);
        splitContainerVorlageMain.Size = new System.Drawing.Size(831, 465);
        splitContainerVorlageMain.Panel1MinSize = 360;
        splitContainerVorlageMain.SplitterDistance = 360;
        splitContainerVorlageMain.SplitterWidth = 5;
        splitContainerVorlageMain.TabIndex = 2;
        // 
        // tableLayoutPanelTemplateAction
        // 
        tableLayoutPanelTemplateAction.ColumnCount = 3;
        tableLayoutPanelTemplateAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
        tableLayoutPanelTemplateAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
        tableLayoutPanelTemplateAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelTemplateAction.Controls.Add(buttonInsert, 0, 0);
        tableLayoutPanelTemplateAction.Controls.Add(filterControlTemplate, 2, 0);
        tableLayoutPanelTemplateAction.Controls.Add(dataGridViewSelection, 0, 1);
        tableLayoutPanelTemplateAction.Controls.Add(checkBoxFreeInsert, 1, 0);
        tableLayoutPanelTemplateAction.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelTemplateAction.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelTemplateAction.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelTemplateAction.Name = "tableLayoutPanelTemplateAction";
        tableLayoutPanelTemplateAction.RowCount = 2;
        tableLayoutPanelTemplateAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelTemplateAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelTemplateAction.Size = new System.Drawing.Size(289, 465);
        tableLayoutPanelTemplateAction.TabIndex = 1;
        // 
        // buttonInsert
        // 
        buttonInsert.Location = new System.Drawing.Point(3, 3);
        buttonInsert.Name = "buttonInsert";
        buttonInsert.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonInsert.TabIndex = 3;
        buttonInsert.Text = "Einfügen";
        buttonInsert.UseVisualStyleBackColor = true;
        buttonInsert.Click += buttonInsert_Click;
        // 
        // filterControlTemplate
        // 
        filterControlTemplate.ButtonNextEnabled = true;
        filterControlTemplate.Delay = 3000;
        filterControlTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
        filterControlTemplate.Location = new System.Drawing.Point(180, 5);
        filterControlTemplate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
        filterControlTemplate.Name = "filterControlTemplate";
        filterControlTemplate.Size = new System.Drawing.Size(105, 22);
        filterControlTemplate.TabIndex = 4;
        filterControlTemplate.FilterTextChanged += filterControlTemplate_FilterTextChanged;
        filterControlTemplate.ButtonNextPressed += filterControlTemplate_FilterTextChanged;
        // 
        // dataGridViewSelection
        // 
        dataGridViewSelection.AllowUserToAddRows = false;
        dataGridViewSelection.AllowUserToDeleteRows = false;
        dataGridViewSelection.AllowUserToResizeColumns = false;
        dataGridViewSelection.AllowUserToResizeRows = false;
        dataGridViewSelection.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelTemplateAction.SetColumnSpan(dataGridViewSelection, 3);
        dataGridViewSelection.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridViewSelection.EnableCompactMode = false;
        dataGridViewSelection.Location = new System.Drawing.Point(3, 33);
        dataGridViewSelection.MultiSelect = false;
        dataGridViewSelection.Name = "dataGridViewSelection";
        dataGridViewSelection.RowHeadersVisible = false;
        dataGridViewSelection.SelectedIndex = null;
        dataGridViewSelection.SelectionMode = AvaSelectionMode.SingleFullRow;
        dataGridViewSelection.ShowCellToolTips = false;
        dataGridViewSelection.Size = new System.Drawing.Size(283, 429);
        dataGridViewSelection.TabIndex = 5;
        dataGridViewSelection.VirtualMode = true;
        dataGridViewSelection.CellMouseDoubleClick += dataGridViewSelection_CellMouseDoubleClick;
        // 
        // checkBoxFreeInsert
        // 
        checkBoxFreeInsert.Appearance = System.Windows.Forms.Appearance.Button;
        checkBoxFreeInsert.AutoSize = true;
        checkBoxFreeInsert.Anchor = System.Windows.Forms.AnchorStyles.Left;
        checkBoxFreeInsert.Location = new System.Drawing.Point(115, 3);
        checkBoxFreeInsert.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        checkBoxFreeInsert.Name = "checkBoxFreeInsert";
        checkBoxFreeInsert.Size = new System.Drawing.Size(58, 24);
        checkBoxFreeInsert.TabIndex = 6;
        checkBoxFreeInsert.Text = "Frei";
        checkBoxFreeInsert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        checkBoxFreeInsert.UseVisualStyleBackColor = true;
        // 
        // tabControl
        // 
        tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
        tabControl.Controls.Add(tabPageMain);
        tabControl.Controls.Add(tabPageUnited);
        tabControl.Controls.Add(tabPageZukuenftige);
        tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl.Location = new System.Drawing.Point(0, 0);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new System.Drawing.Size(537, 465);
        tabControl.TabIndex = 27;
        tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
        // 
        // tabPageMain
        // 
        tabPageMain.Controls.Add(tableLayoutPanelGrid);
        tabPageMain.Location = new System.Drawing.Point(4, 27);
        tabPageMain.Name = "tabPageMain";
        tabPageMain.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageMain.Size = new System.Drawing.Size(529, 434);
        tabPageMain.TabIndex = 0;
        tabPageMain.Text = "Maßnahmenplan";
        tabPageMain.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelGrid
        // 
        tableLayoutPanelGrid.ColumnCount = 6;
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
        tableLayoutPanelGrid.Controls.Add(dataGridViewMassnahmenSiGe, 0, 1);
        tableLayoutPanelGrid.Controls.Add(buttonNew, 0, 0);
        tableLayoutPanelGrid.Controls.Add(buttonDelete, 3, 0);
        tableLayoutPanelGrid.Controls.Add(buttonEdit, 1, 0);
        tableLayoutPanelGrid.Controls.Add(filterControl, 4, 0);
        tableLayoutPanelGrid.Controls.Add(buttonCopy, 2, 0);
        tableLayoutPanelGrid.Controls.Add(textBoxMassnahmenCount, 5, 0);
        tableLayoutPanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelGrid.Location = new System.Drawing.Point(4, 3);
        tableLayoutPanelGrid.Name = "tableLayoutPanelGrid";
        tableLayoutPanelGrid.RowCount = 2;
        tableLayoutPanelGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGrid.Size = new System.Drawing.Size(521, 428);
        tableLayoutPanelGrid.TabIndex = 26;
        // 
        // dataGridViewMassnahmenSiGe
        // 
        dataGridViewMassnahmenSiGe.AllowUserToAddRows = false;
        dataGridViewMassnahmenSiGe.AllowUserToDeleteRows = false;
        dataGridViewMassnahmenSiGe.AllowUserToResizeRows = false;
        dataGridViewMassnahmenSiGe.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewMassnahmenSiGe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelGrid.SetColumnSpan(dataGridViewMassnahmenSiGe, 6);
        dataGridViewMassnahmenSiGe.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridViewMassnahmenSiGe.EnableCompactMode = false;
        dataGridViewMassnahmenSiGe.Location = new System.Drawing.Point(3, 33);
        dataGridViewMassnahmenSiGe.MultiSelect = false;
        dataGridViewMassnahmenSiGe.Name = "dataGridViewMassnahmenSiGe";
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.HotTrack;
        dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        dataGridViewMassnahmenSiGe.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
        dataGridViewMassnahmenSiGe.RowHeadersWidth = 20;
        dataGridViewMassnahmenSiGe.RowTemplate.Height = 24;
        dataGridViewMassnahmenSiGe.SelectedIndex = null;
        dataGridViewMassnahmenSiGe.SelectionMode = AvaSelectionMode.SingleFullRow;
        dataGridViewMassnahmenSiGe.ShowCellToolTips = false;
        dataGridViewMassnahmenSiGe.Size = new System.Drawing.Size(515, 392);
        dataGridViewMassnahmenSiGe.TabIndex = 25;
        dataGridViewMassnahmenSiGe.VirtualMode = true;
        dataGridViewMassnahmenSiGe.DeleteKeyPressed += dataGridViewMassnahmenSiGe_DeleteKeyPressed;
        dataGridViewMassnahmenSiGe.CopyKeyPressed += dataGridViewMassnahmenSiGe_CopyKeyPressed;
        dataGridViewMassnahmenSiGe.CutKeyPressed += dataGridViewMassnahmenSiGe_CutKeyPressed;
        dataGridViewMassnahmenSiGe.PasteKeyPressed += dataGridViewMassnahmenSiGe_PasteKeyPressed;
        dataGridViewMassnahmenSiGe.SelectedRowChanged += dataGridViewSiGe_SelectionChanged;
        dataGridViewMassnahmenSiGe.CellBeginEdit += dataGridViewMassnahmenSiGe_CellBeginEdit;
        dataGridViewMassnahmenSiGe.CellFormatting += dataGridViewMassnahmenplan_CellFormatting;
        dataGridViewMassnahmenSiGe.CellMouseClick += dataGridViewMassnahmenSiGe_CellClick;
        dataGridViewMassnahmenSiGe.CellMouseDoubleClick += dataGridViewMassnahmenSiGe_CellMouseDoubleClick;
        dataGridViewMassnahmenSiGe.DataError += _dataGridViewBauzeit_DataError;
        // 
        // buttonNew
        // 
        buttonNew.Location = new System.Drawing.Point(3, 3);
        buttonNew.Name = "buttonNew";
        buttonNew.TabIndex = 26;
        buttonNew.Text = "Neu";
        buttonNew.UseVisualStyleBackColor = true;
        buttonNew.Click += buttonNew_Click;
        // 
        // buttonDelete
        // 
        buttonDelete.Location = new System.Drawing.Point(261, 3);
        buttonDelete.Name = "buttonDelete";
        buttonDelete.TabIndex = 5;
        buttonDelete.Text = "Löschen";
        buttonDelete.UseVisualStyleBackColor = true;
        buttonDelete.Click += buttonDelete_Click;
        // 
        // buttonEdit
        // 
        buttonEdit.Location = new System.Drawing.Point(89, 3);
        buttonEdit.Name = "buttonEdit";
        buttonEdit.TabIndex = 25;
        buttonEdit.Text = "Korrektur";
        buttonEdit.UseVisualStyleBackColor = true;
        buttonEdit.Click += buttonEdit_Click;
        // 
        // filterControl
        // 
        filterControl.ButtonNextEnabled = false;
        filterControl.Delay = 3000;
        filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
        filterControl.Location = new System.Drawing.Point(349, 3);
        filterControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        filterControl.Name = "filterControl";
        filterControl.Size = new System.Drawing.Size(81, 24);
        filterControl.TabIndex = 27;
        filterControl.FilterTextChanged += filterControlProject_FilterTextChanged;
        // 
        // buttonCopy
        // 
        buttonCopy.Location = new System.Drawing.Point(175, 3);
        buttonCopy.Name = "buttonCopy";
        buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonCopy.TabIndex = 28;
        buttonCopy.Text = "Kopieren";
        buttonCopy.UseVisualStyleBackColor = true;
        buttonCopy.Click += buttonCopy_Click;
        // 
        // textBoxMassnahmenCount
        // 
        textBoxMassnahmenCount.DelayedTextChangedTimeout = 3000;
        textBoxMassnahmenCount.InputMask = TextBoxInputMask.None;
        textBoxMassnahmenCount.Location = new System.Drawing.Point(438, 3);
        textBoxMassnahmenCount.Name = "textBoxMassnahmenCount";
        textBoxMassnahmenCount.ReadOnly = true;
        textBoxMassnahmenCount.Size = new System.Drawing.Size(78, 24);
        textBoxMassnahmenCount.TabIndex = 29;
        // 
        // tabPageUnited
        // 
        tabPageUnited.Controls.Add(tableLayoutPanelGridGemeinsam);
        tabPageUnited.Location = new System.Drawing.Point(4, 27);
        tabPageUnited.Name = "tabPageUnited";
        tabPageUnited.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageUnited.Size = new System.Drawing.Size(529, 434);
        tabPageUnited.TabIndex = 1;
        tabPageUnited.Text = "Gemeinsame Maßnahmen";
        tabPageUnited.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelGridGemeinsam
        // 
        tableLayoutPanelGridGemeinsam.ColumnCount = 4;
        tableLayoutPanelGridGemeinsam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
        tableLayoutPanelGridGemeinsam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
        tableLayoutPanelGridGemeinsam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
        tableLayoutPanelGridGemeinsam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGridGemeinsam.Controls.Add(dataGridViewMassnahmenGemeinsam, 0, 0);
        tableLayoutPanelGridGemeinsam.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelGridGemeinsam.Location = new System.Drawing.Point(4, 3);
        tableLayoutPanelGridGemeinsam.Name = "tableLayoutPanelGridGemeinsam";
        tableLayoutPanelGridGemeinsam.RowCount = 1;
        tableLayoutPanelGridGemeinsam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGridGemeinsam.Size = new System.Drawing.Size(521, 428);
        tableLayoutPanelGridGemeinsam.TabIndex = 28;
        // 
        // dataGridViewMassnahmenGemeinsam
        // 
        dataGridViewMassnahmenGemeinsam.AllowUserToAddRows = false;
        dataGridViewMassnahmenGemeinsam.AllowUserToDeleteRows = false;
        dataGridViewMassnahmenGemeinsam.AllowUserToResizeRows = false;
        dataGridViewMassnahmenGemeinsam.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewMassnahmenGemeinsam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelGridGemeinsam.SetColumnSpan(dataGridViewMassnahmenGemeinsam, 4);
        dataGridViewMassnahmenGemeinsam.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridViewMassnahmenGemeinsam.EnableCompactMode = false;
        dataGridViewMassnahmenGemeinsam.Location = new System.Drawing.Point(3, 3);
        dataGridViewMassnahmenGemeinsam.MultiSelect = false;
        dataGridViewMassnahmenGemeinsam.Name = "dataGridViewMassnahmenGemeinsam";
        dataGridViewMassnahmenGemeinsam.RowHeadersVisible = false;
        dataGridViewMassnahmenGemeinsam.SelectedIndex = null;
        dataGridViewMassnahmenGemeinsam.SelectionMode = AvaSelectionMode.SingleFullRow;
        dataGridViewMassnahmenGemeinsam.ShowCellToolTips = false;
        dataGridViewMassnahmenGemeinsam.Size = new System.Drawing.Size(515, 422);
        dataGridViewMassnahmenGemeinsam.TabIndex = 0;
        dataGridViewMassnahmenGemeinsam.VirtualMode = true;
        // 
        // tabPageZukuenftige
        // 
        tabPageZukuenftige.Controls.Add(tableLayoutPanelGridFuture);
        tabPageZukuenftige.Location = new System.Drawing.Point(4, 27);
        tabPageZukuenftige.Name = "tabPageZukuenftige";
        tabPageZukuenftige.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabPageZukuenftige.Size = new System.Drawing.Size(529, 434);
        tabPageZukuenftige.TabIndex = 2;
        tabPageZukuenftige.Text = "Zukünftige Maßnahmen";
        tabPageZukuenftige.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelGridFuture
        // 
        tableLayoutPanelGridFuture.ColumnCount = 5;
        tableLayoutPanelGridFuture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGridFuture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGridFuture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGridFuture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelGridFuture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGridFuture.Controls.Add(buttonNewFuture, 0, 0);
        tableLayoutPanelGridFuture.Controls.Add(buttonDeleteFuture, 3, 0);
        tableLayoutPanelGridFuture.Controls.Add(dataGridViewMassnahmenZukunft, 0, 1);
        tableLayoutPanelGridFuture.Controls.Add(buttonEditFuture, 1, 0);
        tableLayoutPanelGridFuture.Controls.Add(filterControlFuture, 4, 0);
        tableLayoutPanelGridFuture.Controls.Add(buttonCopyFuture, 2, 0);
        tableLayoutPanelGridFuture.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelGridFuture.Location = new System.Drawing.Point(4, 3);
        tableLayoutPanelGridFuture.Name = "tableLayoutPanelGridFuture";
        tableLayoutPanelGridFuture.RowCount = 2;
        tableLayoutPanelGridFuture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelGridFuture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelGridFuture.Size = new System.Drawing.Size(521, 428);
        tableLayoutPanelGridFuture.TabIndex = 28;
        // 
        // buttonNewFuture
        // 
        buttonNewFuture.Location = new System.Drawing.Point(3, 3);
        buttonNewFuture.Name = "buttonNewFuture";
        buttonNewFuture.TabIndex = 26;
        buttonNewFuture.Text = "Neu";
        buttonNewFuture.UseVisualStyleBackColor = true;
        buttonNewFuture.Click += buttonNew_Click;
        // 
        // buttonDeleteFuture
        // 
        buttonDeleteFuture.Location = new System.Drawing.Point(261, 3);
        buttonDeleteFuture.Name = "buttonDeleteFuture";
        buttonDeleteFuture.TabIndex = 5;
        buttonDeleteFuture.Text = "Löschen";
        buttonDeleteFuture.UseVisualStyleBackColor = true;
        buttonDeleteFuture.Click += buttonDelete_Click;
        // 
        // dataGridViewMassnahmenZukunft
        // 
        dataGridViewMassnahmenZukunft.AllowUserToAddRows = false;
        dataGridViewMassnahmenZukunft.AllowUserToDeleteRows = false;
        dataGridViewMassnahmenZukunft.AllowUserToResizeRows = false;
        dataGridViewMassnahmenZukunft.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewMassnahmenZukunft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tableLayoutPanelGridFuture.SetColumnSpan(dataGridViewMassnahmenZukunft, 5);
        dataGridViewMassnahmenZukunft.Dock = System.Windows.Forms.DockStyle.Fill;
        dataGridViewMassnahmenZukunft.EnableCompactMode = false;
        dataGridViewMassnahmenZukunft.Location = new System.Drawing.Point(3, 33);
        dataGridViewMassnahmenZukunft.MultiSelect = false;
        dataGridViewMassnahmenZukunft.Name = "dataGridViewMassnahmenZukunft";
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.HotTrack;
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        dataGridViewMassnahmenZukunft.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        dataGridViewMassnahmenZukunft.RowHeadersWidth = 20;
        dataGridViewMassnahmenZukunft.RowTemplate.Height = 24;
        dataGridViewMassnahmenZukunft.SelectedIndex = null;
        dataGridViewMassnahmenZukunft.SelectionMode = AvaSelectionMode.SingleFullRow;
        dataGridViewMassnahmenZukunft.ShowCellToolTips = false;
        dataGridViewMassnahmenZukunft.Size = new System.Drawing.Size(515, 392);
        dataGridViewMassnahmenZukunft.TabIndex = 25;
        dataGridViewMassnahmenZukunft.VirtualMode = true;
        dataGridViewMassnahmenZukunft.DeleteKeyPressed += dataGridViewMassnahmenZukunft_DeleteKeyPressed;
        dataGridViewMassnahmenZukunft.CopyKeyPressed += dataGridViewMassnahmenZukunft_CopyKeyPressed;
        dataGridViewMassnahmenZukunft.CutKeyPressed += dataGridViewMassnahmenZukunft_CutKeyPressed;
        dataGridViewMassnahmenZukunft.PasteKeyPressed += dataGridViewMassnahmenZukunft_PasteKeyPressed;
        dataGridViewMassnahmenZukunft.SelectedRowChanged += dataGridViewMassnahmenZukunft_SelectionChanged;
        dataGridViewMassnahmenZukunft.CellMouseClick += dataGridViewMassnahmenZukunft_CellMouseClick;
        // 
        // buttonEditFuture
        // 
        buttonEditFuture.Location = new System.Drawing.Point(89, 3);
        buttonEditFuture.Name = "buttonEditFuture";
        buttonEditFuture.TabIndex = 25;
        buttonEditFuture.Text = "Korrektur";
        buttonEditFuture.UseVisualStyleBackColor = true;
        buttonEditFuture.Click += buttonEdit_Click;
        // 
        // filterControlFuture
        // 
        filterControlFuture.ButtonNextEnabled = false;
        filterControlFuture.Delay = 3000;
        filterControlFuture.Dock = System.Windows.Forms.DockStyle.Fill;
        filterControlFuture.Location = new System.Drawing.Point(349, 3);
        filterControlFuture.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        filterControlFuture.Name = "filterControlFuture";
        filterControlFuture.Size = new System.Drawing.Size(167, 24);
        filterControlFuture.TabIndex = 27;
        filterControlFuture.FilterTextChanged += filterControlProject_FilterTextChanged;
        // 
        // buttonCopyFuture
        // 
        buttonCopyFuture.Location = new System.Drawing.Point(175, 3);
        buttonCopyFuture.Name = "buttonCopyFuture";
        buttonCopyFuture.TabIndex = 28;
        buttonCopyFuture.Text = "Kopieren";
        buttonCopyFuture.UseVisualStyleBackColor = true;
        buttonCopyFuture.Click += buttonCopyFuture_Click;
        //
        // timerAutosave
        // 
        timerAutosave.Tick += timerAutosave_Tick;
        // 
        // statusStrip1
        // 
        statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { progressBar, statusLabel });
        statusStrip1.Location = new System.Drawing.Point(0, 560);
        statusStrip1.Name = "statusStrip1";
        statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
        statusStrip1.Size = new System.Drawing.Size(1381, 24);
        statusStrip1.TabIndex = 30;
        statusStrip1.Text = "statusStrip1";
        // 
        // progressBar
        // 
        progressBar.MarqueeAnimationSpeed = 50;
        progressBar.Name = "progressBar";
        progressBar.Size = new System.Drawing.Size(117, 18);
        progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        progressBar.Visible = false;
        // 
        // statusLabel
        // 
        statusLabel.ClearTimeMs = 3500;
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new System.Drawing.Size(0, 19);
        // 
        // FormSiGe
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1381, 584);
        Controls.Add(statusStrip1);
        Controls.Add(tableLayoutPanel);
        MinimumSize = new System.Drawing.Size(1397, 559);
        Name = "FormSiGe";
        Text = "Baukoordination";
        FormClosing += FormSiGe_FormClosing;
        Shown += FormSiGe_Shown;
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        splitContainerMainBauzeit.Panel1.ResumeLayout(false);
        splitContainerMainBauzeit.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainerMainBauzeit).EndInit();
        splitContainerMainBauzeit.ResumeLayout(false);
        tableLayoutPanelMainPart.ResumeLayout(false);
        tableLayoutPanelVorlageBar.ResumeLayout(false);
        tableLayoutPanelVorlageBar.PerformLayout();
        splitContainerVorlageMain.Panel1.ResumeLayout(false);
        splitContainerVorlageMain.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainerVorlageMain).EndInit();
        splitContainerVorlageMain.ResumeLayout(false);
        tableLayoutPanelTemplateAction.ResumeLayout(false);
        tableLayoutPanelTemplateAction.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridViewSelection).EndInit();
        tabControl.ResumeLayout(false);
        tabPageMain.ResumeLayout(false);
        tableLayoutPanelGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenSiGe).EndInit();
        tabPageUnited.ResumeLayout(false);
        tableLayoutPanelGridGemeinsam.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenGemeinsam).EndInit();
        tabPageZukuenftige.ResumeLayout(false);
        tableLayoutPanelGridFuture.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dataGridViewMassnahmenZukunft).EndInit();
        statusStrip1.ResumeLayout(false);
        statusStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
