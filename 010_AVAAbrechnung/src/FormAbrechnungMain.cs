/*
 * Hosts the billing editor control in a window with a menu bar and status strip, and turns almost
 * every menu click into a call to that control with a command value and an optional file format
 * argument. On load the form reads the project configuration into the shared data context, gives
 * the control a container holding the status label, progress bar and several menu items, then
 * starts the control and refreshes its view. Saving asks for confirmation first. Loading runs
 * asynchronously with the form disabled, and one flag both blocks a second load and prevents
 * closing until the load ends. The cover page and closing text open a rich text editor instead of
 * going through the control.
 */
using System.ComponentModel;
using System.Resources;
using System.Text;
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Internal;
using LanbeVio.UiControls;
using AVALibrary.Abrechnung;
using DevXWords;
using DevExpress.XtraReports.Parameters;

namespace AVAAbrechnung;

public class FormAbrechnungMain : AvaForm
{
    /// <summary>
    /// True only while the asynchronous load runs. The load handler uses it to ignore repeated
    /// clicks and OnFormClosing uses it to refuse closing. It is reset in the load's finally block,
    /// so a failed load does not leave the form locked.
    /// </summary>
    private bool _loadingAbre;
    private IContainer components = null;
    private AbreControl abreControl;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel toolStripStatusLabel;
    private ToolStripMenuItem bearbeitenToolStripMenuItem;
    private ToolStripMenuItem tsmiBearbeitenAkz;
    private ToolStripMenuItem tsmiBearbeitenRemoveEmptyComments;
    private ToolStripMenuItem tsmiBearbeitenRemoveEmptyFormulas;
    private ToolStripMenuItem tsmiBearbeitenRemoveNotUsedPositions;
    private ToolStripMenuItem tsmiDrucken;
    private ToolStripMenuItem dateiToolStripMenuItem;
    private ToolStripMenuItem abrechnungSpeichernToolStripMenuItem;
    private ToolStripMenuItem abrechnungLadenToolStripMenuItem;
    private ToolStripMenuItem tsmiDatenaustausch;
    private AvaMenuStrip menuStrip;
    private OpenFileDialog openFileDialog;
    private AvaStatusLabel statusLabel;
    private ToolStripProgressBar progressBar;
    private ToolStripMenuItem tsmiBearbeitenNachlaesseAufschlaege;
    private ToolStripMenuItem tsmiDruckenLeistungsverzeichnis;
    private ToolStripMenuItem tsmiDruckenAuftragsLv;
    private ToolStripSeparator tsmiDruckenSeparator1;
    private ToolStripMenuItem tsmiDruckenAbschlagsrechnung;
    private ToolStripSeparator tsmiDruckenSeparator2;
    private ToolStripMenuItem tsmiDruckenAufmaßblatt;
    private ToolStripSeparator tsmiBearbeitenSeperator4;
    private ToolStripMenuItem tsmiBearbeitenAuswahlAlles;
    private ToolStripMenuItem tsmiBearbeitenAuswahlZuruecksetzen;
    private ToolStripMenuItem tsmiBearbeitenAuswahlInvertieren;
    private ToolStripSeparator toolStripMenuItem4;
    private ToolStripMenuItem tsmiDateiNewZusatzauftrag;
    private ToolStripMenuItem tsmiDateiNeu;
    private ToolStripMenuItem tsmiBearbeitenProjektdaten;
    private ToolStripSeparator tsmiBearbeitenSeparator1;
    private ToolStripSeparator tsmiBearbeitenSeperator2;
    private ToolStripMenuItem tsmiBearbeitenAbrechnungsmengen;
    private ToolStripMenuItem tsmiBearbeitenUmrechnungsprozente;
    private ToolStripMenuItem tsmiBearbeitenAuftraege;
    private ToolStripSeparator tsmiBearbeitenSeperator3;
    private ToolStripMenuItem tsmiDatenaustauschLvDaten;
    private ToolStripMenuItem tsmiDatenaustauschLvDatenErstellen;
    private ToolStripMenuItem tsmiDatenaustauschLvDatenErstellenA2063;
    private ToolStripMenuItem tsmiDatenaustauschLvDatenEinlesen;
    private ToolStripMenuItem tsmiDatenaustauschRechnung;
    private ToolStripMenuItem tsmiDatenaustauschRechnungErstellen;
    private ToolStripMenuItem tsmiDatenaustauschRechnungEinlesen;
    private ToolStripMenuItem tsmiBearbeitenLeistungsteile;
    private ToolStripMenuItem deckblattToolStripMenuItem;
    private ToolStripMenuItem schlusstextToolStripMenuItem;
    private ToolStripMenuItem tsmiDruckenEinzelrechnung;
    private ToolStripMenuItem einstellungenToolStripMenuItem;
    private ToolStripMenuItem tsmiEinstellungenRechnungsoptionen;
    private ToolStripMenuItem tsmiDruckenTeilschlussrechnung;
    private ToolStripMenuItem tsmiBearbeitenAmBlHgOg;
    private ToolStripMenuItem tsmiBearbeitenAmBlCollapseTitles;
    private ToolStripMenuItem tsmiBearbeitenAmBlHideEmptyTitles;
    private ToolStripMenuItem tsmiDruckenSollIstVergleich;
    private ToolStripMenuItem zussätzeToolStripMenuItem;
    private ToolStripMenuItem baukostenindexToolStripMenuItem;
    private ToolStripMenuItem tsmiBearbeitenSwitchEditMode;
    private ToolStripMenuItem menuEinstellungenShowEstimatedSollmenge;
    private ToolStripMenuItem tsmiEinstellungenAufmassblatt;
    private ToolStripMenuItem menuZusaetzeKostenMengenAuswertung;
    private ToolStripMenuItem menuBearbeitenRechnungsbetraege;
    private ToolStripMenuItem menuZusaetzeSollIstVergleich;

    /// <summary>
    /// Marks the shared data context as the billing module and allows editing target quantities of
    /// the main contract before the controls are built. The Deckblatt and Schlusstext handlers
    /// later derive their document target from CurrentModule.
    /// </summary>
    public FormAbrechnungMain(DataControl dc) : base(dc, null, false)
    {
        dc.CurrentModule = ProgramModule.ABRECHNUNG;
        dc.ConfigPrg.EnableEditSollMengenHauptauftrag = true;
        InitializeComponent();
    }

    /// <summary>
    ///     Load extra parameters
    /// </summary>
    private void FormAbrechnungMain_Load(object sender, EventArgs e)
    {
        var ae = new AvaError(nameof(FormAbrechnungMain_Load));

        // Replaces Dc.Config before the control is initialised, so the control starts with the
        // loaded project settings. The same ae is passed on and reported once at the end of this
        // handler.
        Dc.Config = FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);

        // Gives the control the form's status label, progress bar and the listed menu items, so
        // the control can report progress and drive those items itself.
        var controlContainer = new AbreControlContainer
        {
            Parent = this,
            StatusLabel = statusLabel,
            ProgressBar = progressBar,
            MenuEinzelrechnung = tsmiDruckenEinzelrechnung,
            MenuAbschlagsrechnung = tsmiDruckenAbschlagsrechnung,
            MenuTeilschlussrechnung = tsmiDruckenTeilschlussrechnung,
            MenuAmBlChangeHgOg = tsmiBearbeitenAmBlHgOg,
            MenuAmBlCollapseExpandTitles = tsmiBearbeitenAmBlCollapseTitles,
            MenuAmBlHideEmptyTitles = tsmiBearbeitenAmBlHideEmptyTitles,
            MenuAmBlRemoveEmptyFormulas = tsmiBearbeitenRemoveEmptyFormulas,
            MenuAmBlRemoveNotUsedPositions = tsmiBearbeitenRemoveNotUsedPositions,
            MenuAmBlRemoveEmptyComments = tsmiBearbeitenRemoveEmptyComments,
            MenuAmBlSwitchModus = tsmiBearbeitenSwitchEditMode,
            MenuAmBlOptions = tsmiEinstellungenAufmassblatt
        };

        // InitControl receives the data context and container before StartAbre runs.
        // AfterUpdateAbreProject then refreshes the view, reusing this load event's sender and
        // arguments.
        abreControl.InitControl(Dc, controlContainer);
        abreControl.StartAbre(true);
        abreControl.AfterUpdateAbreProject(sender, e);

        // The report key is the handler name followed by "_Error".
        ae.ShowReportWhenError(Dc, nameof(FormAbrechnungMain_Load) + "_Error", false);
    }

    private void tsmiBearbeitenDeckblatt_Click(object sender, EventArgs e)
    {
        // Both text handlers map the current module to a document target and open the standalone
        // rich text editor rather than the billing control.
        CallDevXWords(Dc, RichTextDocumentType.Deckblatt, RichTextDocumentHandler.ModuleToRichTextDocumentTarget(Dc.CurrentModule));
    }

    private void tsmiBearbeitenSchlusstext_Click(object sender, EventArgs e)
    {
        CallDevXWords(Dc, RichTextDocumentType.Schlusstext, RichTextDocumentHandler.ModuleToRichTextDocumentTarget(Dc.CurrentModule));
    }

    private void tsmiBearbeitenProjektdaten_Click(object sender, EventArgs e)
    {
        // Dialog commands like this one carry no argument, so null is passed.
        abreControl.PerformAbreAction(AbreCommands.ProjektKenndatenDialog, null);
    }

    private void tsmiBearbeitenNachlaesseAufschlaege_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.NachlaesseAufschlaegeDialog, null);
    }
    
    private void tsmiBearbeitenLeistungsteile_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.LeistungsteilDialog, null);
    }

    private void tsmiBearbeitenAkz_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.AkzDialog, null);
    }
    
    private void tsmiBearbeitenAbrechnungsmengen_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.AbrechnungsmengenDialog, null);
    }

    private void tsmiBearbeitenUmrechnungsprozente_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.UmrechnungsprozenteDialog, null);
    }

    private void tsmiBearbeitenAuftraege_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.AuftraegeDialog, null);
    }
    
    private void abrechnungSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Only OK proceeds. Cancel saves nothing and shows no message.
        if (AvaMessageBox.Show("Confirm?", ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            var ae = new AvaError("Abrechnung speichern");

            abreControl.SaveAbre(true, ae);
            
            // Shows the success text in the status label or a warning, depending on what the save
            // recorded in ae.
            ae.ShowReportConfirmationInStatusOrWarning(Dc, statusLabel, "Abrechnung erfolgreich gespeichert", "Fehler beim Speichern der Abrechnung");
        }
    }

    /// <summary>
    /// Returns at once if a load is already running, because the guard flag is set before the first
    /// await.
    /// </summary>
    private async void abrechnungLadenToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (_loadingAbre)
        {
            return;
        }

        _loadingAbre = true;

        // Remembers the previous enabled state and progress bar visibility so the finally block
        // restores them exactly instead of forcing fixed values.
        var wasEnabled = Enabled;
        var wasProgressVisible = progressBar.Visible;

        Enabled = false;
        progressBar.Visible = true;

        var ae = new AvaError("Abrechnung laden");

        try
        {
            // The progress callback writes the message to the status label and the percentage to
            // the bar. Math.Clamp keeps the percentage inside the bar's range, because
            // ProgressBar.Value throws for values outside it. With a range of 0 to 100, a reported
            // 130 becomes 100 and -5 becomes 0.
            using (var progress = new AvaUiProgress(ae, value =>
            {
                statusLabel.Text = value.Message;
                progressBar.Value = Math.Clamp(value.Percentage, progressBar.Minimum, progressBar.Maximum);
            }, null))
            {
                await abreControl.LoadAbreAsync(ae);
                // Flushes pending progress updates after the load and before the progress object
                // is disposed.
                progress.Flush();
            }

            // Reached only when the load did not throw, so the view is refreshed only with newly
            // loaded data.
            abreControl.AfterUpdateAbreProject(this, EventArgs.Empty);
        }
        catch (Exception exc)
        {
            // Records the exception in ae instead of letting it escape this async void handler,
            // where it would be rethrown on the UI context instead of being reported.
            ae.OnError(exc, "", true);
        }
        finally
        {
            Enabled = wasEnabled;
            progressBar.Visible = wasProgressVisible;
            _loadingAbre = false;
        }

        // Runs after the finally block, so the message appears once the form is enabled again.
        ae.ShowReportConfirmationInStatusOrWarning(Dc, statusLabel, "Abrechnung erfolgreich geladen", "Fehler beim Laden der Abrechnung");
    }

    /// <summary>
    /// The base call raises FormClosing for subscribers first. Setting Cancel afterwards means no
    /// subscriber can allow closing while a load is running.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);

        if (_loadingAbre)
        {
            e.Cancel = true;
        }
    }

    private void tsmiDatenaustauschLvDatenErstellen_Click(object sender, EventArgs e)
    {
        // Both LV exchange handlers pass A2063 as the format argument. The export is wired to the
        // parent item, whose submenu entry has no handler of its own.
        abreControl.PerformAbreAction(AbreCommands.DatenaustauschLvExport,  DataExchangeFileFormat.A2063);
    }

    private void tsmiDatenaustauschLvDatenEinlesen_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.DatenaustauschLvImport, DataExchangeFileFormat.A2063);
    }
    
    private void tsmiDatenaustauschRechnungErstellen_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.DatenaustauschRechnungExport, null);
    }

    private void tsmiDatenaustauschRechnungEinlesen_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.DatenaustauschRechnungImport, null);
    }

    private void tsmiDruckenLeistungsverzeichnis_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.PrintLvDialog, null);
    }

    private void tsmiDruckenAuftragsLv_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.PrintAuftragsLvDialog, null);
    }

    private void tsmiDruckenSollIstVergleich_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.PrintSollIstVergleichDialog, null);
    }

    private void tsmiDruckenAbschlagsrechnung_Click(object sender, EventArgs e)
    {
        // Unlike the other print handlers, this one clears the control's current invoice before
        // issuing the print command.
        abreControl.ResetCurrentRechnung();
        abreControl.PerformAbreAction(AbreCommands.PrintRechnung, null);
    }

    private void tsmiDruckenAufmaßblatt_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.PrintAmBlProtocol, null);
    }

    private void tsmiEinstellungenRechnungsoptionen_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.RechnungsSettings, null);
    }

    private void tsmiDateiNewZusatzauftrag_Click(object sender, EventArgs e)
    {
    }

    private void tsmiDateiNeu_Click(object sender, EventArgs e)
    {
        // Reinitialises the billing through the control. No confirmation is asked here.
        abreControl.PerformAbreAction(AbreCommands.InitialiseAbrechnung, null);
    }
    /// <summary>
    /// The editor is disposed as soon as ShowDocument returns. The method is static, so it receives
    /// the data context explicitly.
    /// </summary>
    private static void CallDevXWords(DataControl dc, RichTextDocumentType dt, RichTextDocumentTarget target)
    {
        using var fRichTextEdit = new RichEditMain(dc);
        fRichTextEdit.ShowDocument(dt, target);
    }

    private void baukostenindexToolStripMenuItem_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.BkIndex, null);
    }

    /// <summary>
    /// CheckOnClick toggles Checked before this event fires. The setting is written to Dc.Config
    /// before the view command, so the control sees the new value. Setting Checked from code
    /// triggers the same path.
    /// </summary>
    private void menuEinstellungenShowEstimatedSollmenge_CheckStateChanged(object sender, EventArgs e)
    {
        Dc.Config.ShowEstimatedSollMenge = menuEinstellungenShowEstimatedSollmenge.Checked;
        abreControl.PerformAbreAction(AbreCommands.SwitchViewOption, null);
    }

    private void tsmiEinstellungenAufmassblatt_Click(object sender, EventArgs e)
    {

    }

    private void menuZusaetzeKostenMengenAuswertung_Click(object sender, EventArgs e)
    {
        // The evaluation commands under Zusätze carry no argument, just like the dialog commands.
        abreControl.PerformAbreAction(AbreCommands.Kostenmengen, null);
    }
    
    private void menuZusaetzeSollIstVergleich_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.SollIstVergleich, null);
    }

    private void menuBearbeitenRechnungsbetraege_Click(object sender, EventArgs e)
    {
        abreControl.PerformAbreAction(AbreCommands.RechnungsbetraegeDialog, null);
    }

    /// <summary>
    /// Disposes the designer container if one exists, then lets the base form release its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the menus with layout suspended. Only some items get Click handlers here. Items
    /// without handlers, such as the separate invoice types and the measurement sheet edit
    /// commands, are handed to the control in the Load handler. A few texts come from the form's
    /// resources through UiText, and one item takes all its settings from resources and starts
    /// hidden and disabled.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(FormAbrechnungMain));
        statusStrip = new StatusStrip();
        toolStripStatusLabel = new ToolStripStatusLabel();
        statusLabel = new AvaStatusLabel();
        progressBar = new ToolStripProgressBar();
        bearbeitenToolStripMenuItem = new ToolStripMenuItem();
        tsmiBearbeitenProjektdaten = new ToolStripMenuItem();
        deckblattToolStripMenuItem = new ToolStripMenuItem();
        schlusstextToolStripMenuItem = new ToolStripMenuItem();
        tsmiBearbeitenSeparator1 = new ToolStripSeparator();
        tsmiBearbeitenNachlaesseAufschlaege = new ToolStripMenuItem();
        tsmiBearbeitenLeistungsteile = new ToolStripMenuItem();
        tsmiBearbeitenAkz = new ToolStripMenuItem();
        tsmiBearbeitenSeperator2 = new ToolStripSeparator();
        tsmiBearbeitenAbrechnungsmengen = new ToolStripMenuItem();
        tsmiBearbeitenUmrechnungsprozente = new ToolStripMenuItem();
        tsmiBearbeitenAuftraege = new ToolStripMenuItem();
        menuBearbeitenRechnungsbetraege = new ToolStripMenuItem();
        tsmiBearbeitenSeperator3 = new ToolStripSeparator();
        tsmiBearbeitenAmBlHgOg = new ToolStripMenuItem();
        tsmiBearbeitenAmBlCollapseTitles = new ToolStripMenuItem();
        tsmiBearbeitenAmBlHideEmptyTitles = new ToolStripMenuItem();
        tsmiBearbeitenRemoveEmptyComments = new ToolStripMenuItem();
        tsmiBearbeitenRemoveEmptyFormulas = new ToolStripMenuItem();
        tsmiBearbeitenRemoveNotUsedPositions = new ToolStripMenuItem();
        tsmiBearbeitenSwitchEditMode = new ToolStripMenuItem();
        tsmiBearbeitenSeperator4 = new ToolStripSeparator();
        tsmiBearbeitenAuswahlAlles = new ToolStripMenuItem();
        tsmiBearbeitenAuswahlZuruecksetzen = new ToolStripMenuItem();
        tsmiBearbeitenAuswahlInvertieren = new ToolStripMenuItem();
        tsmiDrucken = new ToolStripMenuItem();
        tsmiDruckenLeistungsverzeichnis = new ToolStripMenuItem();
        tsmiDruckenAuftragsLv = new ToolStripMenuItem();
        tsmiDruckenSollIstVergleich = new ToolStripMenuItem();
        tsmiDruckenSeparator1 = new ToolStripSeparator();
        tsmiDruckenAbschlagsrechnung = new ToolStripMenuItem();
        tsmiDruckenTeilschlussrechnung = new ToolStripMenuItem();
        tsmiDruckenEinzelrechnung = new ToolStripMenuItem();
        tsmiDruckenSeparator2 = new ToolStripSeparator();
        tsmiDruckenAufmaßblatt = new ToolStripMenuItem();
        dateiToolStripMenuItem = new ToolStripMenuItem();
        tsmiDateiNeu = new ToolStripMenuItem();
        abrechnungSpeichernToolStripMenuItem = new ToolStripMenuItem();
        abrechnungLadenToolStripMenuItem = new ToolStripMenuItem();
        toolStripMenuItem4 = new ToolStripSeparator();
        tsmiDateiNewZusatzauftrag = new ToolStripMenuItem();
        tsmiDatenaustausch = new ToolStripMenuItem();
        tsmiDatenaustauschLvDaten = new ToolStripMenuItem();
        tsmiDatenaustauschLvDatenErstellen = new ToolStripMenuItem();
        tsmiDatenaustauschLvDatenErstellenA2063 = new ToolStripMenuItem();
        tsmiDatenaustauschLvDatenEinlesen = new ToolStripMenuItem();
        tsmiDatenaustauschRechnung = new ToolStripMenuItem();
        tsmiDatenaustauschRechnungErstellen = new ToolStripMenuItem();
        tsmiDatenaustauschRechnungEinlesen = new ToolStripMenuItem();
        menuStrip = new AvaMenuStrip();
        einstellungenToolStripMenuItem = new ToolStripMenuItem();
        tsmiEinstellungenRechnungsoptionen = new ToolStripMenuItem();
        menuEinstellungenShowEstimatedSollmenge = new ToolStripMenuItem();
        tsmiEinstellungenAufmassblatt = new ToolStripMenuItem();
        zussätzeToolStripMenuItem = new ToolStripMenuItem();
        baukostenindexToolStripMenuItem = new ToolStripMenuItem();
        menuZusaetzeKostenMengenAuswertung = new ToolStripMenuItem();
        openFileDialog = new OpenFileDialog();
        abreControl = new AbreControl();
        menuZusaetzeSollIstVergleich = new ToolStripMenuItem();
        statusStrip.SuspendLayout();
        menuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStrip
        // 
        statusStrip.ImageScalingSize = new Size(20, 20);
        statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel, statusLabel, progressBar });
        statusStrip.Location = new Point(0, 495);
        statusStrip.Name = "statusStrip";
        statusStrip.Padding = new Padding(1, 0, 12, 0);
        statusStrip.Size = new Size(1028, 24);
        statusStrip.TabIndex = 2;
        // 
        // toolStripStatusLabel
        // 
        toolStripStatusLabel.Name = "toolStripStatusLabel";
        toolStripStatusLabel.Size = new Size(0, 19);
        // 
        // statusLabel
        // 
        statusLabel.ClearTimeMs = 3500;
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new Size(0, 19);
        // 
        // progressBar
        // 
        progressBar.Name = "progressBar";
        progressBar.Size = new Size(117, 18);
        // 
        // bearbeitenToolStripMenuItem
        // 
        bearbeitenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tsmiBearbeitenProjektdaten, deckblattToolStripMenuItem, schlusstextToolStripMenuItem, tsmiBearbeitenSeparator1, tsmiBearbeitenNachlaesseAufschlaege, tsmiBearbeitenLeistungsteile, tsmiBearbeitenAkz, tsmiBearbeitenSeperator2, tsmiBearbeitenAbrechnungsmengen, tsmiBearbeitenUmrechnungsprozente, tsmiBearbeitenAuftraege, menuBearbeitenRechnungsbetraege, tsmiBearbeitenSeperator3, tsmiBearbeitenAmBlHgOg, tsmiBearbeitenAmBlCollapseTitles, tsmiBearbeitenAmBlHideEmptyTitles, tsmiBearbeitenRemoveEmptyComments, tsmiBearbeitenRemoveEmptyFormulas, tsmiBearbeitenRemoveNotUsedPositions, tsmiBearbeitenSwitchEditMode, tsmiBearbeitenSeperator4, tsmiBearbeitenAuswahlAlles, tsmiBearbeitenAuswahlZuruecksetzen, tsmiBearbeitenAuswahlInvertieren });
        bearbeitenToolStripMenuItem.Name = "bearbeitenToolStripMenuItem";
        bearbeitenToolStripMenuItem.Size = new Size(75, 20);
        bearbeitenToolStripMenuItem.Text = "Bearbeiten";
        // 
        // tsmiBearbeitenProjektdaten
        // 
        tsmiBearbeitenProjektdaten.Name = "tsmiBearbeitenProjektdaten";
        tsmiBearbeitenProjektdaten.Size = new Size(320, 22);
        tsmiBearbeitenProjektdaten.Text = "Projektdaten ...";
        tsmiBearbeitenProjektdaten.Click += tsmiBearbeitenProjektdaten_Click;
        // 
        // deckblattToolStripMenuItem
        // 
        deckblattToolStripMenuItem.Name = "deckblattToolStripMenuItem";
        deckblattToolStripMenuItem.Size = new Size(320, 22);
        deckblattToolStripMenuItem.Text = "Deckblatt";
        deckblattToolStripMenuItem.Click += tsmiBearbeitenDeckblatt_Click;
        // 
        // schlusstextToolStripMenuItem
        // 
        schlusstextToolStripMenuItem.Name = "schlusstextToolStripMenuItem";
        schlusstextToolStripMenuItem.Size = new Size(320, 22);
        schlusstextToolStripMenuItem.Text = "Schlusstext";
        schlusstextToolStripMenuItem.Click += tsmiBearbeitenSchlusstext_Click;
        // 
        // tsmiBearbeitenSeparator1
        // 
        tsmiBearbeitenSeparator1.Name = "tsmiBearbeitenSeparator1";
        tsmiBearbeitenSeparator1.Size = new Size(317, 6);
        // 
        // tsmiBearbeitenNachlaesseAufschlaege
        // 
        tsmiBearbeitenNachlaesseAufschlaege.Name = "tsmiBearbeitenNachlaesseAufschlaege";
        tsmiBearbeitenNachlaesseAufschlaege.Size = new Size(320, 22);
        tsmiBearbeitenNachlaesseAufschlaege.Text = "Nachlässe / Aufschläge ...";
        tsmiBearbeitenNachlaesseAufschlaege.Click += tsmiBearbeitenNachlaesseAufschlaege_Click;
        // 
        // tsmiBearbeitenLeistungsteile
        // 
        tsmiBearbeitenLeistungsteile.Name = "tsmiBearbeitenLeistungsteile";
        tsmiBearbeitenLeistungsteile.Size = new Size(320, 22);
        tsmiBearbeitenLeistungsteile.Text = "Leistungsteile ...";
        tsmiBearbeitenLeistungsteile.Click += tsmiBearbeitenLeistungsteile_Click;
        // 
        // tsmiBearbeitenAkz
        // 
        tsmiBearbeitenAkz.Name = "tsmiBearbeitenAkz";
        tsmiBearbeitenAkz.Size = new Size(320, 22);
        tsmiBearbeitenAkz.Text = "Auswertungkennzeichen ...";
        tsmiBearbeitenAkz.Click += tsmiBearbeitenAkz_Click;
        // 
        // tsmiBearbeitenSeperator2
        // 
        tsmiBearbeitenSeperator2.Name = "tsmiBearbeitenSeperator2";
        tsmiBearbeitenSeperator2.Size = new Size(317, 6);
        // 
        // tsmiBearbeitenAbrechnungsmengen
        // 
        tsmiBearbeitenAbrechnungsmengen.Name = "tsmiBearbeitenAbrechnungsmengen";
        tsmiBearbeitenAbrechnungsmengen.Size = new Size(320, 22);
        tsmiBearbeitenAbrechnungsmengen.Text = "Abrechnungsmengen ...";
        tsmiBearbeitenAbrechnungsmengen.Click += tsmiBearbeitenAbrechnungsmengen_Click;
        // 
        // tsmiBearbeitenUmrechnungsprozente
        // 
        tsmiBearbeitenUmrechnungsprozente.Name = "tsmiBearbeitenUmrechnungsprozente";
        tsmiBearbeitenUmrechnungsprozente.Size = new Size(320, 22);
        tsmiBearbeitenUmrechnungsprozente.Text = "Umrechnungsprozente ...";
        tsmiBearbeitenUmrechnungsprozente.Click += tsmiBearbeitenUmrechnungsprozente_Click;
        // 
        // tsmiBearbeitenAuftraege
        // 
        tsmiBearbeitenAuftraege.Name = "tsmiBearbeitenAuftraege";
        tsmiBearbeitenAuftraege.Size = new Size(320, 22);
        tsmiBearbeitenAuftraege.Text = "Aufträge ...";
        tsmiBearbeitenAuftraege.Click += tsmiBearbeitenAuftraege_Click;
        // 
        // menuBearbeitenRechnungsbetraege
        // 
        menuBearbeitenRechnungsbetraege.Name = "menuBearbeitenRechnungsbetraege";
        menuBearbeitenRechnungsbetraege.Size = new Size(320, 22);
        menuBearbeitenRechnungsbetraege.Text = "Rechnungsbeträge ...";
        menuBearbeitenRechnungsbetraege.Click += menuBearbeitenRechnungsbetraege_Click;
        // 
        // tsmiBearbeitenSeperator3
        // 
        tsmiBearbeitenSeperator3.Name = "tsmiBearbeitenSeperator3";
        tsmiBearbeitenSeperator3.Size = new Size(317, 6);
        // 
        // tsmiBearbeitenAmBlHgOg
        // 
        tsmiBearbeitenAmBlHgOg.Name = "tsmiBearbeitenAmBlHgOg";
        resources.ApplyResources(tsmiBearbeitenAmBlHgOg, "tsmiBearbeitenAmBlHgOg");
        tsmiBearbeitenAmBlHgOg.Enabled = false;
        tsmiBearbeitenAmBlHgOg.Visible = false;
        // 
        // tsmiBearbeitenAmBlCollapseTitles
        // 
        tsmiBearbeitenAmBlCollapseTitles.Name = "tsmiBearbeitenAmBlCollapseTitles";
        tsmiBearbeitenAmBlCollapseTitles.Size = new Size(320, 22);
        tsmiBearbeitenAmBlCollapseTitles.Text = "Alle Titelzeilen einklappen";
        // 
        // tsmiBearbeitenAmBlHideEmptyTitles
        // 
        tsmiBearbeitenAmBlHideEmptyTitles.CheckOnClick = true;
        tsmiBearbeitenAmBlHideEmptyTitles.Name = "tsmiBearbeitenAmBlHideEmptyTitles";
        tsmiBearbeitenAmBlHideEmptyTitles.Size = new Size(320, 22);
        tsmiBearbeitenAmBlHideEmptyTitles.Text = UiText("K09DesignerText1");
        // 
        // tsmiBearbeitenRemoveEmptyComments
        // 
        tsmiBearbeitenRemoveEmptyComments.Name = "tsmiBearbeitenRemoveEmptyComments";
        tsmiBearbeitenRemoveEmptyComments.Size = new Size(320, 22);
        tsmiBearbeitenRemoveEmptyComments.Text = "Alle leeren Kommentarzeilen löschen";
        // 
        // tsmiBearbeitenRemoveEmptyFormulas
        // 
        tsmiBearbeitenRemoveEmptyFormulas.Name = "tsmiBearbeitenRemoveEmptyFormulas";
        tsmiBearbeitenRemoveEmptyFormulas.Size = new Size(320, 22);
        tsmiBearbeitenRemoveEmptyFormulas.Text = "Alle Nullzeilen löschen";
        // 
        // tsmiBearbeitenRemoveNotUsedPositions
        // 
        tsmiBearbeitenRemoveNotUsedPositions.Name = "tsmiBearbeitenRemoveNotUsedPositions";
        tsmiBearbeitenRemoveNotUsedPositions.Size = new Size(320, 22);
        tsmiBearbeitenRemoveNotUsedPositions.Text = "Alle nicht verwendeten Positionszeilen löschen";
        // 
        // tsmiBearbeitenSwitchEditMode
        // 
        tsmiBearbeitenSwitchEditMode.Name = "tsmiBearbeitenSwitchEditMode";
        tsmiBearbeitenSwitchEditMode.Size = new Size(320, 22);
        tsmiBearbeitenSwitchEditMode.Text = "Modus umschalten";
        // 
        // tsmiBearbeitenSeperator4
        // 
        tsmiBearbeitenSeperator4.Name = "tsmiBearbeitenSeperator4";
        tsmiBearbeitenSeperator4.Size = new Size(317, 6);
        // 
        // tsmiBearbeitenAuswahlAlles
        // 
        tsmiBearbeitenAuswahlAlles.Name = "tsmiBearbeitenAuswahlAlles";
        tsmiBearbeitenAuswahlAlles.Size = new Size(320, 22);
        tsmiBearbeitenAuswahlAlles.Text = "Alles auswählen";
        // 
        // tsmiBearbeitenAuswahlZuruecksetzen
        // 
        tsmiBearbeitenAuswahlZuruecksetzen.Name = "tsmiBearbeitenAuswahlZuruecksetzen";
        tsmiBearbeitenAuswahlZuruecksetzen.Size = new Size(320, 22);
        tsmiBearbeitenAuswahlZuruecksetzen.Text = "Auswahl zurücksetzen";
        // 
        // tsmiBearbeitenAuswahlInvertieren
        // 
        tsmiBearbeitenAuswahlInvertieren.Name = "tsmiBearbeitenAuswahlInvertieren";
        tsmiBearbeitenAuswahlInvertieren.Size = new Size(320, 22);
        tsmiBearbeitenAuswahlInvertieren.Text = "Auswahl invertieren";
        // 
        // tsmiDrucken
        // 
        tsmiDrucken.DropDownItems.AddRange(new ToolStripItem[] { tsmiDruckenLeistungsverzeichnis, tsmiDruckenAuftragsLv, tsmiDruckenSollIstVergleich, tsmiDruckenSeparator1, tsmiDruckenAbschlagsrechnung, tsmiDruckenTeilschlussrechnung, tsmiDruckenEinzelrechnung, tsmiDruckenSeparator2, tsmiDruckenAufmaßblatt });
        tsmiDrucken.Name = "tsmiDrucken";
        tsmiDrucken.Size = new Size(63, 20);
        tsmiDrucken.Text = "Drucken";
        // 
        // tsmiDruckenLeistungsverzeichnis
        // 
        tsmiDruckenLeistungsverzeichnis.Name = "tsmiDruckenLeistungsverzeichnis";
        tsmiDruckenLeistungsverzeichnis.Size = new Size(194, 22);
        tsmiDruckenLeistungsverzeichnis.Text = "Leistungsverzeichnis ...";
        tsmiDruckenLeistungsverzeichnis.Click += tsmiDruckenLeistungsverzeichnis_Click;
        // 
        // tsmiDruckenAuftragsLv
        // 
        tsmiDruckenAuftragsLv.Name = "tsmiDruckenAuftragsLv";
        tsmiDruckenAuftragsLv.Size = new Size(194, 22);
        tsmiDruckenAuftragsLv.Text = "Auftrags-LV ...";
        tsmiDruckenAuftragsLv.Click += tsmiDruckenAuftragsLv_Click;
        // 
        // tsmiDruckenSollIstVergleich
        // 
        tsmiDruckenSollIstVergleich.Name = "tsmiDruckenSollIstVergleich";
        tsmiDruckenSollIstVergleich.Size = new Size(194, 22);
        tsmiDruckenSollIstVergleich.Text = UiText("K09DesignerText2");
        tsmiDruckenSollIstVergleich.Click += tsmiDruckenSollIstVergleich_Click;
        // 
        // tsmiDruckenSeparator1
        // 
        tsmiDruckenSeparator1.Name = "tsmiDruckenSeparator1";
        tsmiDruckenSeparator1.Size = new Size(191, 6);
        // 
        // tsmiDruckenAbschlagsrechnung
        // 
        tsmiDruckenAbschlagsrechnung.Name = "tsmiDruckenAbschlagsrechnung";
        tsmiDruckenAbschlagsrechnung.Size = new Size(194, 22);
        tsmiDruckenAbschlagsrechnung.Text = "Abschlagsrechnung ...";
        tsmiDruckenAbschlagsrechnung.Click += tsmiDruckenAbschlagsrechnung_Click;
        // 
        // tsmiDruckenTeilschlussrechnung
        // 
        tsmiDruckenTeilschlussrechnung.Name = "tsmiDruckenTeilschlussrechnung";
        tsmiDruckenTeilschlussrechnung.Size = new Size(194, 22);
        tsmiDruckenTeilschlussrechnung.Text = "Teilschlusrechnung";
        // 
        // tsmiDruckenEinzelrechnung
        // 
        tsmiDruckenEinzelrechnung.Name = "tsmiDruckenEinzelrechnung";
        tsmiDruckenEinzelrechnung.Size = new Size(194, 22);
        tsmiDruckenEinzelrechnung.Text = "Einzelrechnung";
        // 
        // tsmiDruckenSeparator2
        // 
        tsmiDruckenSeparator2.Name = "tsmiDruckenSeparator2";
        tsmiDruckenSeparator2.Size = new Size(191, 6);
        // 
        // tsmiDruckenAufmaßblatt
        // 
        tsmiDruckenAufmaßblatt.Name = "tsmiDruckenAufmaßblatt";
        tsmiDruckenAufmaßblatt.Size = new Size(194, 22);
        tsmiDruckenAufmaßblatt.Text = "Aufmaßblatt ...";
        tsmiDruckenAufmaßblatt.Click += tsmiDruckenAufmaßblatt_Click;
        // 
        // dateiToolStripMenuItem
        // 
        dateiToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tsmiDateiNeu, abrechnungSpeichernToolStripMenuItem, abrechnungLadenToolStripMenuItem, toolStripMenuItem4, tsmiDateiNewZusatzauftrag });
        dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
        dateiToolStripMenuItem.Size = new Size(46, 20);
        dateiToolStripMenuItem.Text = "Datei";
        // 
        // tsmiDateiNeu
        // 
        tsmiDateiNeu.Name = "tsmiDateiNeu";
        tsmiDateiNeu.Size = new Size(194, 22);
        tsmiDateiNeu.Text = "Neu";
        tsmiDateiNeu.Click += tsmiDateiNeu_Click;
        // 
        // abrechnungSpeichernToolStripMenuItem
        // 
        abrechnungSpeichernToolStripMenuItem.Name = "abrechnungSpeichernToolStripMenuItem";
        abrechnungSpeichernToolStripMenuItem.Size = new Size(194, 22);
        abrechnungSpeichernToolStripMenuItem.Text = "Abrechnung speichern";
        abrechnungSpeichernToolStripMenuItem.Click += abrechnungSpeichernToolStripMenuItem_Click;
        // 
        // abrechnungLadenToolStripMenuItem
        // 
        abrechnungLadenToolStripMenuItem.Name = "abrechnungLadenToolStripMenuItem";
        abrechnungLadenToolStripMenuItem.Size = new Size(194, 22);
        abrechnungLadenToolStripMenuItem.Text = "Abrechnung laden";
        abrechnungLadenToolStripMenuItem.Click += abrechnungLadenToolStripMenuItem_Click;
        // 
        // toolStripMenuItem4
        // 
        toolStripMenuItem4.Name = "toolStripMenuItem4";
        toolStripMenuItem4.Size = new Size(191, 6);
        // 
        // tsmiDateiNewZusatzauftrag
        // 
        tsmiDateiNewZusatzauftrag.Name = "tsmiDateiNewZusatzauftrag";
        tsmiDateiNewZusatzauftrag.Size = new Size(194, 22);
        tsmiDateiNewZusatzauftrag.Text = "Neuer Zusatzauftrag ..";
        tsmiDateiNewZusatzauftrag.Click += tsmiDateiNewZusatzauftrag_Click;
        // 
        // tsmiDatenaustausch
        // 
        tsmiDatenaustausch.DropDownItems.AddRange(new ToolStripItem[] { tsmiDatenaustauschLvDaten, tsmiDatenaustauschRechnung });
        tsmiDatenaustausch.Name = "tsmiDatenaustausch";
        tsmiDatenaustausch.Size = new Size(103, 20);
        tsmiDatenaustausch.Text = "Datenaustausch";
        // 
        // tsmiDatenaustauschLvDaten
        // 
        tsmiDatenaustauschLvDaten.DropDownItems.AddRange(new ToolStripItem[] { tsmiDatenaustauschLvDatenErstellen, tsmiDatenaustauschLvDatenEinlesen });
        tsmiDatenaustauschLvDaten.Name = "tsmiDatenaustauschLvDaten";
        tsmiDatenaustauschLvDaten.Size = new Size(128, 22);
        tsmiDatenaustauschLvDaten.Text = "LV - Daten";
        // 
        // tsmiDatenaustauschLvDatenErstellen
        // 
        tsmiDatenaustauschLvDatenErstellen.DropDownItems.AddRange(new ToolStripItem[] { tsmiDatenaustauschLvDatenErstellenA2063 });
        tsmiDatenaustauschLvDatenErstellen.Name = "tsmiDatenaustauschLvDatenErstellen";
        tsmiDatenaustauschLvDatenErstellen.Size = new Size(183, 22);
        tsmiDatenaustauschLvDatenErstellen.Text = "Datenträger erstellen";
        tsmiDatenaustauschLvDatenErstellen.Click += tsmiDatenaustauschLvDatenErstellen_Click;
        // 
        // tsmiDatenaustauschLvDatenErstellenA2063
        // 
        tsmiDatenaustauschLvDatenErstellenA2063.Name = "tsmiDatenaustauschLvDatenErstellenA2063";
        tsmiDatenaustauschLvDatenErstellenA2063.Size = new Size(161, 22);
        tsmiDatenaustauschLvDatenErstellenA2063.Text = "ÖNorm A2063 ...";
        // 
        // tsmiDatenaustauschLvDatenEinlesen
        // 
        tsmiDatenaustauschLvDatenEinlesen.Name = "tsmiDatenaustauschLvDatenEinlesen";
        tsmiDatenaustauschLvDatenEinlesen.Size = new Size(183, 22);
        tsmiDatenaustauschLvDatenEinlesen.Text = "Datenträger einlesen";
        tsmiDatenaustauschLvDatenEinlesen.Click += tsmiDatenaustauschLvDatenEinlesen_Click;
        // 
        // tsmiDatenaustauschRechnung
        // 
        tsmiDatenaustauschRechnung.DropDownItems.AddRange(new ToolStripItem[] { tsmiDatenaustauschRechnungErstellen, tsmiDatenaustauschRechnungEinlesen });
        tsmiDatenaustauschRechnung.Name = "tsmiDatenaustauschRechnung";
        tsmiDatenaustauschRechnung.Size = new Size(128, 22);
        tsmiDatenaustauschRechnung.Text = "Rechnung";
        // 
        // tsmiDatenaustauschRechnungErstellen
        // 
        tsmiDatenaustauschRechnungErstellen.Name = "tsmiDatenaustauschRechnungErstellen";
        tsmiDatenaustauschRechnungErstellen.Size = new Size(183, 22);
        tsmiDatenaustauschRechnungErstellen.Text = "Datenträger erstellen";
        tsmiDatenaustauschRechnungErstellen.Click += tsmiDatenaustauschRechnungErstellen_Click;
        // 
        // tsmiDatenaustauschRechnungEinlesen
        // 
        tsmiDatenaustauschRechnungEinlesen.Name = "tsmiDatenaustauschRechnungEinlesen";
        tsmiDatenaustauschRechnungEinlesen.Size = new Size(183, 22);
        tsmiDatenaustauschRechnungEinlesen.Text = "Datenträger einlesen";
        tsmiDatenaustauschRechnungEinlesen.Click += tsmiDatenaustauschRechnungEinlesen_Click;
        // 
        // menuStrip
        // 
        menuStrip.ImageScalingSize = new Size(20, 20);
        menuStrip.Items.AddRange(new ToolStripItem[] { dateiToolStripMenuItem, bearbeitenToolStripMenuItem, tsmiDrucken, tsmiDatenaustausch, einstellungenToolStripMenuItem, zussätzeToolStripMenuItem });
        menuStrip.Location = new Point(0, 0);
        menuStrip.Name = "menuStrip";
        menuStrip.Padding = new Padding(5, 2, 0, 2);
        menuStrip.Size = new Size(1028, 24);
        menuStrip.TabIndex = 1;
        // 
        // einstellungenToolStripMenuItem
        // 
        einstellungenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tsmiEinstellungenRechnungsoptionen, menuEinstellungenShowEstimatedSollmenge, tsmiEinstellungenAufmassblatt });
        einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
        einstellungenToolStripMenuItem.Size = new Size(90, 20);
        einstellungenToolStripMenuItem.Text = "Einstellungen";
        // 
        // tsmiEinstellungenRechnungsoptionen
        // 
        tsmiEinstellungenRechnungsoptionen.Name = "tsmiEinstellungenRechnungsoptionen";
        tsmiEinstellungenRechnungsoptionen.Size = new Size(202, 22);
        tsmiEinstellungenRechnungsoptionen.Text = UiText("K09DesignerText3");
        tsmiEinstellungenRechnungsoptionen.Click += tsmiEinstellungenRechnungsoptionen_Click;
        // 
        // menuEinstellungenShowEstimatedSollmenge
        // 
        menuEinstellungenShowEstimatedSollmenge.CheckOnClick = true;
        menuEinstellungenShowEstimatedSollmenge.Name = "menuEinstellungenShowEstimatedSollmenge";
        menuEinstellungenShowEstimatedSollmenge.Size = new Size(202, 22);
        menuEinstellungenShowEstimatedSollmenge.Text = "Geschätzte Sollmenge";
        menuEinstellungenShowEstimatedSollmenge.CheckStateChanged += menuEinstellungenShowEstimatedSollmenge_CheckStateChanged;
        // 
        // tsmiEinstellungenAufmassblatt
        // 
        tsmiEinstellungenAufmassblatt.Name = "tsmiEinstellungenAufmassblatt";
        tsmiEinstellungenAufmassblatt.Size = new Size(202, 22);
        tsmiEinstellungenAufmassblatt.Text = "Aufmaßblatt - Optionen";
        tsmiEinstellungenAufmassblatt.Click += tsmiEinstellungenAufmassblatt_Click;
        // 
        // zussätzeToolStripMenuItem
        // 
        zussätzeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { baukostenindexToolStripMenuItem, menuZusaetzeKostenMengenAuswertung, menuZusaetzeSollIstVergleich });
        zussätzeToolStripMenuItem.Name = "zussätzeToolStripMenuItem";
        zussätzeToolStripMenuItem.Size = new Size(59, 20);
        zussätzeToolStripMenuItem.Text = "Zusätze";
        // 
        // baukostenindexToolStripMenuItem
        // 
        baukostenindexToolStripMenuItem.Name = "baukostenindexToolStripMenuItem";
        baukostenindexToolStripMenuItem.Size = new Size(227, 22);
        baukostenindexToolStripMenuItem.Text = "Baukostenindex";
        baukostenindexToolStripMenuItem.Click += baukostenindexToolStripMenuItem_Click;
        // 
        // menuZusaetzeKostenMengenAuswertung
        // 
        menuZusaetzeKostenMengenAuswertung.Name = "menuZusaetzeKostenMengenAuswertung";
        menuZusaetzeKostenMengenAuswertung.Size = new Size(227, 22);
        menuZusaetzeKostenMengenAuswertung.Text = UiText("K09DesignerText4");
        menuZusaetzeKostenMengenAuswertung.Click += menuZusaetzeKostenMengenAuswertung_Click;
        // 
        // openFileDialog
        // 
        openFileDialog.DefaultExt = "onre";
        openFileDialog.Filter = "onre files (*.onre)|*.onre";
        openFileDialog.InitialDirectory = "C:\\Users\\demo_user\\Documents\\Abis\\projekte\\demo_abre";
        // 
        // abreControl
        // 
        abreControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        abreControl.Location = new Point(0, 28);
        abreControl.Margin = new Padding(4, 3, 4, 12);
        abreControl.MengeIsFocused = false;
        abreControl.MinimumSize = new Size(0, 0);
        abreControl.Name = "abreControl";
        abreControl.Size = new Size(1054, 470);
        abreControl.TabIndex = 0;
        // 
        // menuZusaetzeSollIstVergleich
        // 
        menuZusaetzeSollIstVergleich.Name = "menuZusaetzeSollIstVergleich";
        menuZusaetzeSollIstVergleich.Size = new Size(227, 22);
        menuZusaetzeSollIstVergleich.Text = "SOLL-IST-Vergleich";
        menuZusaetzeSollIstVergleich.Click += menuZusaetzeSollIstVergleich_Click;
        // 
        // FormAbrechnungMain
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1028, 519);
        Controls.Add(statusStrip);
        Controls.Add(abreControl);
        Controls.Add(menuStrip);
        DoubleBuffered = true;
        MainMenuStrip = menuStrip;
        Margin = new Padding(4, 3, 4, 3);
        Name = "FormAbrechnungMain";
        Text = "Abrechnung Standalone Developer";
        Load += FormAbrechnungMain_Load;
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Creates a new resource manager on each call and looks the key up in this form's resources
    /// for the current UI culture. A missing key yields null, which leaves the menu item without a
    /// caption.
    /// </summary>
    private static string UiText(string key)
    {
        return new ComponentResourceManager(typeof(FormAbrechnungMain)).GetString(key);
    }
}
