/*
 * Defines the application's main window: an AvaForm that also acts as the position insert callback
 * and as the target of the search interfaces, built on a DataControl whose Project supplies the
 * current Leistungsbuch, Hg and Og selection. Its fields hold the window's working state: error
 * objects, suspend, opening and pending-update flags, references to secondary windows, cached
 * calculation results, merge sources, per-module controls, a cache of tab backgrounds, autosave
 * state and a queue of startup file requests, followed by the controls the designer creates.
 * Construction is private and runs in a fixed order: InitializeComponent builds the controls, the
 * search button then gets its DPI-dependent icons, and only after that is the loading overlay
 * enabled with a localized title.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Backup;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Excel;
using LanbeVio.Logics.Validator;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.KgUi;
using AVALibrary.LbUi;
using AVALibrary.Localization;
using AVALibrary.Main;
using AVALibrary.PreistabelleUi;
using AVALibrary.Selectors;
using AVALibrary.TextBrowser;
using static AVALibrary.TextBrowser.FormPositionSelection;
using AVAUI.Elemente;
using AVAUI.Properties;
using AVAUI.Spiegel;
using Baukoordination;
using DevExpress.XtraCharts.Native;
using System.ComponentModel;
using System.Text;


namespace AVAUI.General;

public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition, ISearchControl
{
    // Errors
    private readonly AvaError _aePositionstextLoad;
    /// <summary>
    /// Readonly error holders like this one and the two below can be assigned only in an
    /// initializer or a constructor, so each reference stays fixed for the life of the form.
    /// </summary>
    private readonly AvaError _aePrint;
    private readonly AvaError _aeCalculateEst;
    private readonly AvaError _aeCalculateCalc;

    // Internal flags and Ui objects
    private bool _projectLoadNewFormat;
    /// <summary>
    /// Plain bool flags start as false, so a new form begins in the "no load has happened and none
    /// has failed" state.
    /// </summary>
    private bool _projectLoadFailed;

    /// <summary>
    /// The nullable helpers in this block start as null. Any code that reads one has to handle the
    /// case where it has not been created yet.
    /// </summary>
    private LengthyOperation? _lengthyOp;
    private Validator? _validator;
    private FileOperation? _currentLoadOperation;
    private ReportHandler? _reportHandler;
    /// <summary>
    /// Unlike the nullable window references below, this one is readonly and not nullable, so it is
    /// meant to be set once during construction and never replaced.
    /// </summary>
    private readonly Form _formNews;
    /// <summary>
    /// Each of the nullable window references in this group either holds one secondary window of
    /// the given type or is null when no such window is held.
    /// </summary>
    private FormPositionSelection? _formPosSelection;
    private FormPositionOptions? _formPos;
    private FormSpiegelAuswertung? _formAuswertung;
    private FormPosSearch? _formSearch;
    private FormLangtextView? _formLt;
    private FormTranslation? _formTranslation;
    private FormElemente? _formElemente;
    /// <summary>
    /// The pending-update flags start as false, so a new form has no outstanding calendar or
    /// Spiegel refresh queued.
    /// </summary>
    private bool _calUpdatePending;
    private bool _spiegelUpdatePending;
    private bool _updatingPunkteDisplay;
    /// <summary>
    /// The two suspend flags also start as false, so tab-change and Vorbemerkungskennzeichen
    /// handling are active on a new form.
    /// </summary>
    private bool _suspendTabControlChanged;
    private bool _suspendVorbemerkungskennzeichen;
    /// <summary>
    /// Together with _leaveApproved and _checkingProjectClose, this flag tracks where the form is
    /// in its leave and close checks. All three start as false.
    /// </summary>
    private bool _isInLeaveEvent;
    private bool _leaveApproved;
    private bool _checkingProjectClose;
    private bool _fileOperationInProgress;

    // Calculation results from within
    private CalculatedLeistungsverzeichnisProjekt? _clv;
    /// <summary>
    /// The calculated results are nullable and stay null until a calculation has stored a result.
    /// _cs and _csPunkte are two separate Spiegel results of the same type.
    /// </summary>
    private CalculatedKostenschaetzung? _cks;
    private CalculatedSpiegel? _cs;
    private CalculatedSpiegel? _csPunkte;

    // Keydown flags
    private bool _eKeyDown;
    /// <summary>
    /// Together with _eKeyDown, this flag records whether a key is currently held down. Both start
    /// as false.
    /// </summary>
    private bool _dKeyDown;

    // Modulewechsel Info
    private EventArgsTypedUpdate<ProgramModule> _modCh;

    // Abrechnung state
    private bool _callAbrechnung;
    /// <summary>
    /// Defaults to false, like _callAbrechnung above.
    /// </summary>
    private bool _abrechnungOldProgram;
    /// <summary>
    /// These status strings are not nullable, so code that reads them assumes they have been
    /// assigned a value.
    /// </summary>
    private string _currentAngebotStatusString;
    private string _currentKostenschaetzungString;

    // Module state
    private ProgramModule _lastModule;

    // Merge source project paths
    private ProjectName _proMain;
    /// <summary>
    /// Together with _proMain, this names the two projects involved in a merge.
    /// </summary>
    private ProjectName _proMerge;
    /// <summary>
    /// Starts as false, so a merge does not add Mengen unless this flag is set.
    /// </summary>
    private bool _proMergeAddMengen;

    // Unique user controls per module
    private AVAAbrechnung.AbreControl? _abreControl;
    /// <summary>
    /// Like _abreControl, this module-specific control is nullable and stays null until the module
    /// creates it.
    /// </summary>
    private AVAKostenKontrolle.KostenKontrolleControl? _kkControl;

    /// <summary>
    /// Cache keyed by tab page. Each entry stores a bitmap key, a horizontal pause and a render
    /// size for that page's background. The collection expression creates an empty dictionary.
    /// Readonly fixes only the dictionary reference, so entries can still be added, replaced or
    /// removed. A page can have at most one entry, and assigning through the indexer again replaces
    /// the tuple.
    /// </summary>
    private readonly Dictionary<AvaTabPage, (string BitmapKey, int HorizontalPause, SizeF RenderSize)> _tabBackgroundKeys = [];
    /// <summary>
    /// The five opening flags here all start as false. Each one is named for a single dialog or
    /// action: Elemente, Projektdaten, LV printing, Kostenschaetzung printing and file import.
    /// </summary>
    private bool _openingElemente;
    private bool _openingProjektdaten;
    private bool _openingPrintLv;
    private bool _openingPrintKostenschaetzung;
    private bool _openingFileImport;
    /// <summary>
    /// Created once per form instance, so every FormMain has its own autosave bookkeeping.
    /// </summary>
    private readonly AutosaveState _autosaveState = new();
    /// <summary>
    /// Starts empty. As a queue, the first file path enqueued is the first one dequeued, so
    /// requests are handled in arrival order.
    /// </summary>
    private readonly Queue<string> _startupFileRequests = [];

    /// <summary>
    /// Read from Dc.Project on every access rather than cached, so it always reflects the selection
    /// at the moment it is read. The same holds for SelectedHg and SelectedOg.
    /// </summary>
    public Leistungsbuch SelectedLeistungsbuch => Dc.Project.SelectedLb;

    /// <summary>
    /// Search updates are answered with a full main-grid refresh. It uses the ProjectLoad insert
    /// mode and asks for the current index to be preserved.
    /// </summary>
    public void UpdateControlFromSearch(bool reset)
        => RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);

    /// <summary>
    /// Passes straight through to Dc.Project.SelectedHg.
    /// </summary>
    public Hauptgruppe SelectedHg => Dc.Project.SelectedHg;

    /// <summary>
    /// Passes straight through to Dc.Project.SelectedOg.
    /// </summary>
    public Obergruppe SelectedOg => Dc.Project.SelectedOg;

    /// <summary>
    /// Auto-property with a public setter, so code outside the form can set it. It starts as false.
    /// </summary>
    public bool MengeIsFocused { get; set; }

    /// <summary>
    /// The constructor is private, so instances can only be created from inside FormMain. The
    /// DataControl and the fixed string and bool arguments are passed on to AvaForm.
    /// </summary>
    private FormMain(DataControl dc) : base(dc, "WsFormMain", "116", false)
    {
        // Must run first: it creates buttonSearch and every other designer control used by the
        // next two lines.
        InitializeComponent();

        // Supplies both the 16x16 and 32x32 search icons along with a 16x16 logical size. Which
        // bitmap is actually shown is left to DpiLayout.
        DpiLayout.RegisterDpiAwareButtonImage(buttonSearch, Resources.Find_16x16, Resources.Find_32x32, new Size(16, 16));

        // Runs after the controls exist, so the overlay has a window to cover. Its title comes
        // from the form's resources through LoadingText.
        EnableLoading(LoadingText("LoadingTitle"));
    }

    /// <summary>
    /// Creates a new resource manager on each call and looks the key up in FormMain's resources.
    /// GetString returns null for a key that does not exist. The ! only suppresses the nullable
    /// warning, so in that case the caller would receive null.
    /// </summary>
    private static string LoadingText(string key) => new ComponentResourceManager(typeof(FormMain)).GetString(key)!;

    // Designer controls
    private IContainer components;
    /// <summary>
    /// The designer fields from here on are created by InitializeComponent, so they are usable only
    /// after that call has run in the constructor.
    /// </summary>
    private AvaMenuStrip menuStripMain;
    private AvaToolStripMenuItem menuProjektNew;
    private AvaToolStripMenuItem menuProjektOpen;
    private AvaToolStripMenuItem menuProjektSave;
    private AvaToolStripMenuItem menuProjektSaveAs;
    private ToolStripSeparator menuProjektSeparator2;
    private ToolStripSeparator menuProjektSeparator3;
    private AvaToolStripMenuItem menuProjektClose;
    private ToolStripMenuItem menuBearbeiten;
    private AvaToolStripMenuItem menuBearbeitenProjektdaten;
    private AvaToolStripMenuItem menuBearbeitenDeckblatt;
    private AvaToolStripMenuItem menuBearbeitenDokumente;
    private AvaToolStripMenuItem menuBearbeitenSchlusstext;
    private AvaToolStripMenuItem menuBearbeitenLuecken;
    private ToolStripSeparator menuBearbeitenSeparator2;
    private ToolStripMenuItem menuBearbeitenPreisExport;
    private ToolStripMenuItem menuBearbeitenPreisImport;
    private ToolStripMenuItem menuBearbeitenPreistabellenVerwaltung;
    private ToolStripSeparator menuBearbeitenSeparator3;
    private AvaToolStripMenuItem menuBearbeitenZuordungszeichen;
    private AvaToolStripMenuItem menuBearbeitenVariantenzusammenstellungen;
    private AvaToolStripMenuItem menuBearbeitenKostengruppen;
    private AvaToolStripMenuItem menuBearbeitenLeistungsteile;
    private AvaToolStripMenuItem menuBearbeitenAkz;
    private ToolStripMenuItem menuDrucken;
    private AvaToolStripMenuItem menuDruckenLeistungsverzeichnis;
    private AvaToolStripMenuItem menuDruckenStichwortliste;
    private ToolStripMenuItem menuDatenaustausch;
    private ToolStripMenuItem menuDatenaustauschLvDaten;
    private ToolStripMenuItem menuDatenaustauschLvDatenImport;
    private ToolStripMenuItem menuDatenaustauschLvDatenExport;
    private ToolStripMenuItem menuDatenaustauschLbDaten;
    private AvaToolStripMenuItem menuDatenaustauschLbDatenImport;
    private ToolStripMenuItem menuEinstellungen;
    private StatusStrip statusStripMain;
    private AvaStatusLabel statusLabelMain;
    private ToolStripProgressBar toolStripProgressBar;
    /// <summary>
    /// A Windows Forms timer, so its Tick events are raised on the UI thread and handlers can touch
    /// controls directly. The same applies to timerUpdateSpiegel, timerCalculation and timerCallMb.
    /// </summary>
    private System.Windows.Forms.Timer timerAutosave;
    private OpenFileDialog openFileDialog;
    private System.Windows.Forms.Timer timerUpdateSpiegel;
    private AvaErrorProvider avaErrorProvider;
    private ToolStripMenuItem menuBearbeitenNachlaesse;
    private ToolStripMenuItem menuPunktebewertung;
    private ToolStripMenuItem menuDruckenStammdaten;
    private ToolStripMenuItem menuDruckenPreisspiegel;
    private ToolStripMenuItem menuPunktebewertungKriterienFestlegen;
    private ToolStripMenuItem menuPunktebewertungPunkteEingeben;
    private ToolStripMenuItem menuBearbeitenSchaetzpreise;
    private ToolStripMenuItem menuDruckenKostenschaetzung;
    private ToolStripMenuItem menuDruckenSchaetzpreise;
    private ToolStripSeparator menuDruckenSeparator1;
    private ToolStripMenuItem menuDruckenKalkuliertePreise;
    private ToolStripMenuItem menuDruckenProtokoll;
    private ToolStripSeparator menuEinstellungenSeparator1;
    private ToolStripSeparator menuProjektSeparator1;
    private AvaToolStripMenuItem menuDatenaustauschLvDatenImportA2063;
    private AvaToolStripMenuItem menuDatenaustauschLvDatenImportB2063;
    private ToolStripMenuItem menuBearbeitenKontrollsummen;
    private AvaToolStripMenuItem menuDatenaustauschLvDatenExportA2063;
    private AvaToolStripMenuItem menuDatenaustauschLvDatenExportB2063;
    private AvaToolStripMenuItem menuDatenaustauschLvDatenExportExcel;
    private AvaToolStripMenuItem menuDatenaustauschLbDatenExportA2063;
    private ToolStripSeparator menuBearbeitenSeparator1;
    private AvaToolStripMenuItem menuEinstellungenOgsZusammenfassen;
    private AvaToolStripMenuItem menuEinstellungenErweiterteEinstellungen;
    private AvaStatusLabel statusLabelPreis;
    private ToolStripStatusLabel toolStripStatusSpacer;
    private ToolStripMenuItem menuDruckenTestPreisleiste;
    private ToolStripMenuItem menuDruckenTestPreisleisteTwoPart;
    private ToolStripMenuItem menuDruckenTestPreisleisteThreePart;
    private ToolStripMenuItem menuDruckenTestPreisleisteOnePart;
    private ToolStripMenuItem menuDruckenTestPreisleisteOnePartShort;
    private ToolStripMenuItem menuDruckenTestMenge;
    private ToolStripMenuItem menuDruckenTestPreis;
    private ToolStripMenuItem menuDruckenTestPreisTwoPart;
    private ToolStripMenuItem menuDruckenTestPreisThreePart;
    private ToolStripMenuItem menuDruckenTestPreisOnePart;
    private ToolStripMenuItem menuDruckenTestPreisOnePartShort;
    private ToolStripMenuItem menuDruckenTestPreisleisteZusammenstellung;
    private ToolStripMenuItem menuDruckenTestPreisZusammenstellung;
    private ToolStripMenuItem menuDruckenTestSpiegel;
    private ToolStripMenuItem menuDruckenTestSpiegelPositionStats;
    private ToolStripMenuItem menuDruckenTestDeckblatt;
    private ToolStripMenuItem menuDruckenTestPdf;
    private ToolStripMenuItem menuDruckenTestBieterPositions;
    private AvaToolStripMenuItem menuProject;
    private AvaToolStripMenuItem menuProjectAppend;
    private ToolStripMenuItem menuBearbeitenVarianten;
    private ToolStripMenuItem menuDruckenAuftragsLv;
    private ToolStripMenuItem menuDruckenSonderauswertung;
    private ToolStripMenuItem menuDruckenSonderauswertungMittelpreisabweichung;
    private ToolStripMenuItem menuBearbeitenBieterBearbeiten;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportSydanixExcel;
    private ToolStripMenuItem menuInfo;
    private AvaToolStripMenuItem menuInfoInhalt;
    private ToolStripSeparator menuInfoSeparator1;
    private AvaToolStripMenuItem menuInfoInfo;
    private AvaToolStripMenuItem menuInfoFernwartungStarten;
    private AvaToolStripMenuItem menuInfoNachUpdatesSuchen;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportExcelAllgemein;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelActionBar;
    private Panel panel5;
    private Label labelLVPositonenCounter;
    private ComboBoxVariante comboBoxVariante;
    private FilterControl filterControl;
    private AvaButton buttonLangtext;
    private AvaButton buttonDelete;
    private AvaButton buttonEdit;
    private ToolStripMenuItem menuDatenaustauschLvDatenExportGaeb;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportGaeb;
    private ToolStripMenuItem menuDruckenZusammenstellung;
    private ToolStripMenuItem menuDruckenTestMultiColTest;
    private ToolStripMenuItem menuDatenaustauschLvDatenExportGaebXml32;
    private ToolStripMenuItem menuBearbeitenTextVariable;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportGaebXml32;
    private ToolStripMenuItem menuDruckenSonderauswertungBieterlueckenvergleich;
    private ToolStripMenuItem menuDruckenProtokolleFehlerprotokoll;
    private ToolStripMenuItem menuDruckenProtokolleLueckenprotokoll;
    private ToolStripMenuItem menuDruckenProtokolleVariantenvergleich;
    private ToolStripMenuItem menuDruckenProtokolleWesentlichePositionen;
    private ToolStripMenuItem menuDruckenProtokolleGarantiemengen;
    private ToolStripMenuItem menuDruckenProtokolleRegiepositionen;
    private ToolStripMenuItem menuLokalisierung;
    private ToolStripMenuItem menuLokalisierungPositionenTranslate;
    private ToolStripMenuItem menuLokalisierungDrucktexteTranslate;
    private ToolStripSeparator menuLokalisierungSeperator1;
    private ToolStripMenuItem menuLokalisierungSprachenVerwalten;
    private ToolStripMenuItem menuLokalisierungWaehrungenVerwalten;
    private ToolStripMenuItem menuLokalisierungHgOgTranslate;
    private KgSelector kgSelector;
    private HgSelector hgSelector;
    private OgSelector ogSelector;
    private CheckBox checkBoxRoundedValues;
    private LbSelector lbSelector;
    private CheckBox checkBoxNullmengen;
    private AvaButton buttonElemente;
    private PreistabelleSelector priceTableSelectorCalc;
    private CheckBox checkBoxNullpreis;
    private PreistabelleSelector priceTableSelectorEst;
    private PreisIndexControl preisIndexEingabe;
    private AvaButton buttonAuswertung;
    private AvaButton buttonDeleteBieter;
    private AvaButton buttonEditBieter;
    private AvaButton buttonNeuBieter;
    /// <summary>
    /// This is the grid for the Spiegel. The main position grid is the separate dataGridViewMain
    /// further down.
    /// </summary>
    private AvaDataGridView dataGridViewSpiegel;
    /// <summary>
    /// This text box and the controls that follow, down to labelDebugWindow, form the debug area;
    /// the debug tab itself is tabPageDebug.
    /// </summary>
    private SydanixTextBox textBoxDebugInput;
    private SydanixTextBox textBoxDebug;
    private AvaComboBox comboBoxDebug;
    private AvaButton buttonDEBUG;
    private AvaButton buttonCLEARDEBUG;
    private Label labelDebugWindow;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportAvaProjektdatei;
    private ToolStripMenuItem menuDruckenSonderauswertungPreisanteile;
    private ToolStripMenuItem menuDruckenSonderauswertungPreisbereich;
    private ToolStripMenuItem menuDruckenSonderauswertungPauschalpositionen;
    private ToolStripMenuItem menuDruckenSonderauswertungAbcAnalyse;
    private ToolStripMenuItem menuEinstellungenVorbemerkungskennzeichen;
    private ToolStripMenuItem menuBearbeitenPreisumrechnung;
    private CheckBox checkBoxKostenBrutto;
    private TransparentPictureBox transparentPictureBoxSpiegel;
    private ToolStripMenuItem menuDatenaustauschPreise;
    private ToolStripMenuItem menuDatenaustauschPreiseExcelTabelleEinlesen;
    private ToolStripMenuItem menuPunktebewertungPunktebewertungAnzeigen;
    private ToolStripMenuItem menuEinstellungenEnterprise;
    private ToolStripMenuItem menuDruckenPunktebewertung;
    private ToolStripSeparator menuPunktebewertungSeperator1;
    private ToolStripSeparator menuPunktebewertungSeperator2;
    private ToolStripMenuItem menuPunktebewertungDeckblatt;
    private ToolStripMenuItem menuPunktebewertungSchlusstext;
    private ToolStripSeparator menuInfoSeparator2;
    private ToolStripMenuItem menuHilfeExtrasInstallieren;
    private ToolStripMenuItem menuEinstellungenServerConfigCreate;
    private PosAddControl posAddControl;
    private ToolStripMenuItem menuZusaetze;
    private AvaToolStripMenuItem menuZusaetzeMengenberechnung;
    private ToolStripMenuItem menuZusaetzeBauzeitplan;
    private ToolStripMenuItem menuZusaetzeBaukoordination;
    private ToolStripMenuItem menuZusaetzeKontaktdatenbank;
    private ToolStripSeparator menuZusaetzeSeparator1;
    private ToolStripMenuItem menuZusaetzeDatenuebergabeAbrechnung;
    private ToolStripMenuItem menuZusaetzePreiseFuerKostenschaetzung;
    private ToolStripSeparator menuZusaetzeSeparator2;
    private AvaToolStripMenuItem menuZusaetzeMengenNullSetzen;
    private ToolStripMenuItem menuZusaetzeMengenNullSetzenAlle;
    private ToolStripMenuItem menuZusaetzeMengenNullSetzenMengenberechnung;
    private ToolStripMenuItem menuZusaetzeMengenNullSetzenMengen;
    private ToolStripMenuItem menuZusaetzePreiseNullSetzen;
    private AvaToolStripMenuItem menuZusaetzeLvGliederungOptimieren;
    private AvaToolStripMenuItem menuZusaetzeLvUeberpruefen;
    private ToolStripMenuItem menuZusaetzePositionspapierkorbLeeren;
    private ToolStripSeparator menuZusaetzeSeparator3;
    private AvaToolStripMenuItem menuZusaetzeLeistungsbuchAustauschen;
    private AvaToolStripMenuItem menuZusaetzeStammpositionenKopieren;
    private ToolStripMenuItem menuZusaetzeSchaetzpreiseKopieren;
    private ToolStripMenuItem menuZusaetzeCalcPreiseKopieren;
    private SplitContainer splitContainerSpiegel;
    private ToolStripMenuItem menuZusaetzeBackupRestore;
    private ToolStripSeparator menuZusaetzeBaukostenindex;
    private ToolStripMenuItem menuDatenaustauschLvDatenExportGaeb2000;
    private ToolStripMenuItem menuDatenaustauschLvDatenExportGaeb90;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportGaeb2000;
    private ToolStripMenuItem menuDatenaustauschLvDatenImportGaeb90;
    private ToolStripSeparator menuDatenaustauschLvDatenImportSeparator1;
    /// <summary>
    /// Like the other timers, nothing here starts it; its interval and enabled state come from the
    /// designer settings.
    /// </summary>
    private System.Windows.Forms.Timer timerCalculation;
    private System.Windows.Forms.Timer timerCallMb;
    /// <summary>
    /// The only public field among the designer controls, so code outside the form can reach the
    /// main grid directly.
    /// </summary>
    public AvaDataGridViewMain dataGridViewMain;
    private SplitContainer splitContainerMain;
    private TreeViewPosNavigation treeViewMain;
    private ToolStripMenuItem menuEinstellungenNavigationsbereichAnzeigen;
    private ToolStripMenuItem menuBearbeitenParameter;
    private ToolStripMenuItem menuDatenaustauschParameterGliederungen;
    private ToolStripMenuItem menuDatenaustauschParameterGliederungennImportOnbgs;
    private ToolStripMenuItem menuZusaetzeKalkulation;
    private LeistungsteilSelector ltSelector;
    private ToolStripMenuItem menuDatenaustauschRechnung;
    private ToolStripMenuItem menuDatenaustauschRechnungExportieren;
    private ToolStripMenuItem menuDatenaustauschRechnungEinlesen;
    private ToolStripSeparator menuBearbeitenSeperatorAbre1;
    private ToolStripMenuItem menuBearbeitenAbrechnungsmengen;
    private ToolStripMenuItem menuBearbeitenUmrechnungsprozente;
    private ToolStripMenuItem menuBearbeitenNachlassAufschlagAbre;
    private ToolStripMenuItem menuBearbeitenAuftraege;
    private ToolStripMenuItem menuDruckenAbschlagsrechnung;
    private ToolStripSeparator menuDruckenSeparatorAbre1;
    private ToolStripMenuItem menuDruckenAufmaßblatt;
    private ToolStripMenuItem menuZusaetzeOverridenPositionenErsetzen;
    private ToolStripMenuItem menuBearbeitenVergabebestimmungen;
    private ToolStripMenuItem menuDruckenVergabebestimmungen;
    private ToolStripMenuItem menuDruckenEinzelrechnung;
    private ToolStripMenuItem menuEinstellungenRechnungsOptionen;
    private ToolStripMenuItem menuDruckenTeilschlussrechnung;
    private ToolStripMenuItem menuBearbeitenReplaceLocalPreiseWithPreistabelle;
    /// <summary>
    /// The tab control hosts one page per area: Ausschreibung, Anbotlegung, Kostenschaetzung,
    /// Angebotspruefung, Abrechnung, Kostenkontrolle and Debug.
    /// </summary>
    private AvaTabControl tabControlMain;
    private AvaTabPage tabPageAusschreibung;
    private AvaTabPage tabPageAnbotlegung;
    private AvaTabPage tabPageKostenschaetzung;
    private AvaTabPage tabPageAngebotspruefung;
    private AvaTabPage tabPageAbrechnung;
    private AvaTabPage tabPageKostenkontrolle;
    private AvaTabPage tabPageDebug;
    private ToolStripMenuItem menuBearbeitenAmBlHgOg;
    private ToolStripMenuItem menuBearbeitenAmBlCollapseTitles;
    private ToolStripMenuItem menuBearbeitenAmBlHideEmptyTitles;
    private TableLayoutPanel tableLayoutPanelAusschreibung;
    private TableLayoutPanel tableLayoutPanelAngebotslegung;
    private TableLayoutPanel tableLayoutPanelKostenschaetzung;
    private ToolStripMenuItem menuDruckenSollIstVergleich;
    private ToolStripMenuItem menuBearbeitenAmBlSwitchModus;
    private ToolStripMenuItem menuBearbeitenAmBlFormelNullzeilenEntfernen;
    private ToolStripMenuItem menuBearbeitenAmBlPositionenEntfernen;
    private ToolStripMenuItem menuBearbeitenAmBlKommentarzeilenEntfernen;
    private ToolStripMenuItem menuEinstellungenShowEstimatedSollmenge;
    private ToolStripMenuItem menuEinstellungenAmBl;
    private ToolStripMenuItem menuDateiLvAdd;
    private ToolStripMenuItem menuDateiLvAddAll;
    private ToolStripMenuItem menuDateiLvRemove;
    private ToolStripMenuItem baukostenindexverwaltungToolStripMenuItem;
    private ToolStripMenuItem menuEinstellungenShowVorbemerkungen;
    /// <summary>
    /// This is the button that the constructor gives DPI-aware Find icons.
    /// </summary>
    private AvaButton buttonSearch;
    private ToolStripMenuItem menuZusaetzeTexteErsetzen;
    private ToolStripMenuItem menuZusaetzeKostenMengenAuswertung;
    private ToolStripMenuItem menuZusaetzeSollIstVergleich;
    private ToolStripMenuItem menuDruckenTestMbEinzel;
    private AvaButton buttonCopy;
    private TableLayoutPanel tableLayoutPanelNavigation;
    private CheckBox checkBoxShowOnlyCurrentGroup;
    private ToolStripSeparator menuEinstellungenSeparatorVirtuelleBieter;
    /// <summary>
    /// This menu item and the one below are the settings for the two virtual bidders, the
    /// minimum-price bidder and the average-price bidder.
    /// </summary>
    private ToolStripMenuItem menuEinstellungenVirtuellerMindespreisBieter;
    private ToolStripMenuItem menuEinstellungenVirtuellerMittelpreisBieter;
}
