namespace AVAUI.General
{
	public partial class FormMain
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.timerAutosave = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.timerUpdateSpiegel = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSearch = new LanbeVio.UiControls.AvaButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelLVPositonenCounter = new System.Windows.Forms.Label();
			this.filterControl = new LanbeVio.UiControls.FilterControl();
			this.buttonLangtext = new LanbeVio.UiControls.AvaButton();
			this.buttonDelete = new LanbeVio.UiControls.AvaButton();
			this.buttonEdit = new LanbeVio.UiControls.AvaButton();
			this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
			this.buttonCopy = new LanbeVio.UiControls.AvaButton();
			this.tabControlMain = new LanbeVio.UiControls.AvaTabControl();
			this.tabPageAusschreibung = new LanbeVio.UiControls.AvaTabPage();
			this.tableLayoutPanelAusschreibung = new System.Windows.Forms.TableLayoutPanel();
			this.hgSelector = new AVALibrary.GroupUi.HgSelector();
			this.kgSelector = new AVALibrary.KgUi.KgSelector();
			this.checkBoxNullmengen = new System.Windows.Forms.CheckBox();
			this.ltSelector = new AVALibrary.GroupUi.LeistungsteilSelector();
			this.ogSelector = new AVALibrary.GroupUi.OgSelector();
			this.lbSelector = new AVALibrary.LbUi.LbSelector();
			this.buttonElemente = new LanbeVio.UiControls.AvaButton();
			this.posAddControl = new AVALibrary.Main.PosAddControl();
			this.checkBoxRoundedValues = new System.Windows.Forms.CheckBox();
			this.tabPageAnbotlegung = new LanbeVio.UiControls.AvaTabPage();
			this.tableLayoutPanelAngebotslegung = new System.Windows.Forms.TableLayoutPanel();
			this.priceTableSelectorCalc = new AVALibrary.PreistabelleUi.PreistabelleSelector();
			this.checkBoxNullpreis = new System.Windows.Forms.CheckBox();
			this.tabPageKostenschaetzung = new LanbeVio.UiControls.AvaTabPage();
			this.tableLayoutPanelKostenschaetzung = new System.Windows.Forms.TableLayoutPanel();
			this.priceTableSelectorEst = new AVALibrary.PreistabelleUi.PreistabelleSelector();
			this.preisIndexEingabe = new AVALibrary.PreistabelleUi.PreisIndexControl();
			this.checkBoxKostenBrutto = new System.Windows.Forms.CheckBox();
			this.tabPageAngebotspruefung = new LanbeVio.UiControls.AvaTabPage();
			this.splitContainerSpiegel = new System.Windows.Forms.SplitContainer();
			this.transparentPictureBoxSpiegel = new LanbeVio.UiControls.TransparentPictureBox();
			this.dataGridViewSpiegel = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
			this.buttonNeuBieter = new LanbeVio.UiControls.AvaButton();
			this.buttonAuswertung = new LanbeVio.UiControls.AvaButton();
			this.buttonEditBieter = new LanbeVio.UiControls.AvaButton();
			this.buttonDeleteBieter = new LanbeVio.UiControls.AvaButton();
			this.tabPageAbrechnung = new LanbeVio.UiControls.AvaTabPage();
			this.tabPageKostenkontrolle = new LanbeVio.UiControls.AvaTabPage();
			this.tabPageDebug = new LanbeVio.UiControls.AvaTabPage();
			this.textBoxDebugInput = new LanbeVio.UiControls.SydanixTextBox();
			this.textBoxDebug = new LanbeVio.UiControls.SydanixTextBox();
			this.comboBoxDebug = new LanbeVio.UiControls.AvaComboBox();
			this.buttonDEBUG = new LanbeVio.UiControls.AvaButton();
			this.buttonCLEARDEBUG = new LanbeVio.UiControls.AvaButton();
			this.labelDebugWindow = new System.Windows.Forms.Label();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanelNavigation = new System.Windows.Forms.TableLayoutPanel();
			this.treeViewMain = new LanbeVio.UiControls.TreeViewPosNavigation();
			this.checkBoxShowOnlyCurrentGroup = new System.Windows.Forms.CheckBox();
			this.dataGridViewMain = new AVALibrary.Main.AvaDataGridViewMain();
			this.menuStripMain = new LanbeVio.UiControls.AvaMenuStrip();
			this.menuProject = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuProjektNew = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuProjektOpen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuProjectAppend = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDateiLvAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDateiLvAddAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDateiLvRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuProjektSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProjektSave = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuProjektSaveAs = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuProjektSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProjektSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProjektClose = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenProjektdaten = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenDeckblatt = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenDokumente = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenVergabebestimmungen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenSchlusstext = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenParameter = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenTextVariable = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBearbeitenAmBlHgOg = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlCollapseTitles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlHideEmptyTitles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlFormelNullzeilenEntfernen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlPositionenEntfernen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlKommentarzeilenEntfernen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAmBlSwitchModus = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenBieterBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenLuecken = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenNachlaesse = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenPreisumrechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenKontrollsummen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenVarianten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBearbeitenSchaetzpreise = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenPreisExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenReplaceLocalPreiseWithPreistabelle = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenPreisImport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenPreistabellenVerwaltung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBearbeitenZuordungszeichen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenVariantenzusammenstellungen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenKostengruppen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenAkz = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenLeistungsteile = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuBearbeitenSeperatorAbre1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBearbeitenNachlassAufschlagAbre = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAbrechnungsmengen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenUmrechnungsprozente = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBearbeitenAuftraege = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDrucken = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenLeistungsverzeichnis = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDruckenStammdaten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenPreisspiegel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenKostenschaetzung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenKalkuliertePreise = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSchaetzpreise = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenStichwortliste = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDruckenProtokoll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleFehlerprotokoll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleLueckenprotokoll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleVariantenvergleich = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleWesentlichePositionen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleGarantiemengen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenProtokolleRegiepositionen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenZusammenstellung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenVergabebestimmungen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenPunktebewertung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungMittelpreisabweichung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungBieterlueckenvergleich = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungPreisanteile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungPreisbereich = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungPauschalpositionen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSonderauswertungAbcAnalyse = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDruckenTestPreisleiste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisleisteTwoPart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisleisteThreePart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisleisteOnePart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisleisteOnePartShort = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestMenge = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisleisteZusammenstellung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreis = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisTwoPart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisThreePart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisOnePart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisOnePartShort = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPreisZusammenstellung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestSpiegel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestSpiegelPositionStats = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestBieterPositions = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestMbEinzel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestDeckblatt = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenAuftragsLv = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSollIstVergleich = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTestMultiColTest = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenAbschlagsrechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenTeilschlussrechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenEinzelrechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDruckenSeparatorAbre1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDruckenAufmaßblatt = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetze = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeMengenberechnung = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzeKalkulation = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeBauzeitplan = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeBaukoordination = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeKontaktdatenbank = new System.Windows.Forms.ToolStripMenuItem();
			this.baukostenindexverwaltungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeKostenMengenAuswertung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeSollIstVergleich = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuZusaetzeDatenuebergabeAbrechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzePreiseFuerKostenschaetzung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuZusaetzeMengenNullSetzen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzeMengenNullSetzenAlle = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeMengenNullSetzenMengenberechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeMengenNullSetzenMengen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzePreiseNullSetzen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeLvGliederungOptimieren = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzeLvUeberpruefen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzePositionspapierkorbLeeren = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuZusaetzeLeistungsbuchAustauschen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzeTexteErsetzen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeStammpositionenKopieren = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuZusaetzeOverridenPositionenErsetzen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeSchaetzpreiseKopieren = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeCalcPreiseKopieren = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZusaetzeBaukostenindex = new System.Windows.Forms.ToolStripSeparator();
			this.menuZusaetzeBackupRestore = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustausch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDaten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportA2063 = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportB2063 = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportExcel = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportGaeb = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportGaebXml32 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportGaeb2000 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenExportGaeb90 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportA2063 = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportB2063 = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportSydanixExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportExcelAllgemein = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportGaeb = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportGaebXml32 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportGaeb2000 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportGaeb90 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLvDatenImportSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuDatenaustauschLvDatenImportAvaProjektdatei = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLbDaten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschLbDatenExportA2063 = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschLbDatenImport = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuDatenaustauschPreise = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschPreiseExcelTabelleEinlesen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschParameterGliederungen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschParameterGliederungennImportOnbgs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschRechnung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschRechnungExportieren = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDatenaustauschRechnungEinlesen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierungPositionenTranslate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierungHgOgTranslate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierungDrucktexteTranslate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierungSeperator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuLokalisierungSprachenVerwalten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLokalisierungWaehrungenVerwalten = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertung = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertungPunktebewertungAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertungSeperator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuPunktebewertungDeckblatt = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertungSchlusstext = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertungKriterienFestlegen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPunktebewertungSeperator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuPunktebewertungPunkteEingeben = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenOgsZusammenfassen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuEinstellungenShowVorbemerkungen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenVorbemerkungskennzeichen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenShowEstimatedSollmenge = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenNavigationsbereichAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenSeparatorVirtuelleBieter = new System.Windows.Forms.ToolStripSeparator();
			this.menuEinstellungenVirtuellerMindespreisBieter = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenVirtuellerMittelpreisBieter = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuEinstellungenErweiterteEinstellungen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuEinstellungenAmBl = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenRechnungsOptionen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenEnterprise = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEinstellungenServerConfigCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuInfoInhalt = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuInfoSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuInfoInfo = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuInfoFernwartungStarten = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuInfoSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuInfoNachUpdatesSuchen = new LanbeVio.UiControls.AvaToolStripMenuItem();
			this.menuHilfeExtrasInstallieren = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStripMain = new LanbeVio.UiControls.AvaStatusStrip();
			this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.statusLabelMain = new LanbeVio.UiControls.AvaStatusLabel();
			this.toolStripStatusSpacer = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelPreis = new LanbeVio.UiControls.AvaStatusLabel();
			this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
			this.timerCalculation = new System.Windows.Forms.Timer(this.components);
			this.timerCallMb = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanelMain.SuspendLayout();
			this.tableLayoutPanelActionBar.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.tabPageAusschreibung.SuspendLayout();
			this.tableLayoutPanelAusschreibung.SuspendLayout();
			this.tabPageAnbotlegung.SuspendLayout();
			this.tableLayoutPanelAngebotslegung.SuspendLayout();
			this.tabPageKostenschaetzung.SuspendLayout();
			this.tableLayoutPanelKostenschaetzung.SuspendLayout();
			this.tabPageAngebotspruefung.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSpiegel)).BeginInit();
			this.splitContainerSpiegel.Panel1.SuspendLayout();
			this.splitContainerSpiegel.Panel2.SuspendLayout();
			this.splitContainerSpiegel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.transparentPictureBoxSpiegel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpiegel)).BeginInit();
			this.tabPageDebug.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.tableLayoutPanelNavigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).BeginInit();
			this.menuStripMain.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// timerAutosave
			// 
			this.timerAutosave.Interval = 120000;
			this.timerAutosave.Tick += new System.EventHandler(this.timerAutosave_Tick);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			this.openFileDialog.ShowReadOnly = true;
			// 
			// timerUpdateSpiegel
			// 
			this.timerUpdateSpiegel.Interval = 2000;
			this.timerUpdateSpiegel.Tick += new System.EventHandler(this.timerUpdateSpiegel_Tick);
			// 
			// tableLayoutPanelMain
			// 
			resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelActionBar, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.tabControlMain, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.splitContainerMain, 0, 2);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			// 
			// tableLayoutPanelActionBar
			// 
			resources.ApplyResources(this.tableLayoutPanelActionBar, "tableLayoutPanelActionBar");
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonSearch, 5, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.panel5, 7, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.filterControl, 6, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonLangtext, 4, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonDelete, 3, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonEdit, 1, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.comboBoxVariante, 0, 0);
			this.tableLayoutPanelActionBar.Controls.Add(this.buttonCopy, 2, 0);
			this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
			// 
			// buttonSearch
			// 
			resources.ApplyResources(this.buttonSearch, "buttonSearch");
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Role = LanbeVio.UiControls.ButtonRole.Secondary;
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.labelLVPositonenCounter);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			this.panel5.Tag = "";
			// 
			// labelLVPositonenCounter
			// 
			resources.ApplyResources(this.labelLVPositonenCounter, "labelLVPositonenCounter");
			this.labelLVPositonenCounter.Name = "labelLVPositonenCounter";
			// 
			// filterControl
			// 
			this.filterControl.ButtonNextEnabled = false;
			this.filterControl.Delay = 3000;
			resources.ApplyResources(this.filterControl, "filterControl");
			this.filterControl.Name = "filterControl";
			// 
			// buttonLangtext
			// 
			resources.ApplyResources(this.buttonLangtext, "buttonLangtext");
			this.buttonLangtext.Name = "buttonLangtext";
			this.buttonLangtext.Role = LanbeVio.UiControls.ButtonRole.Accent;
			this.buttonLangtext.UseVisualStyleBackColor = true;
			this.buttonLangtext.Click += new System.EventHandler(this.buttonLangtext_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonEdit
			// 
			resources.ApplyResources(this.buttonEdit, "buttonEdit");
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Role = LanbeVio.UiControls.ButtonRole.Accent;
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// comboBoxVariante
			// 
			resources.ApplyResources(this.comboBoxVariante, "comboBoxVariante");
			this.comboBoxVariante.Name = "comboBoxVariante";
			this.comboBoxVariante.Value = null;
			// 
			// buttonCopy
			// 
			resources.ApplyResources(this.buttonCopy, "buttonCopy");
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPageAusschreibung);
			this.tabControlMain.Controls.Add(this.tabPageAnbotlegung);
			this.tabControlMain.Controls.Add(this.tabPageKostenschaetzung);
			this.tabControlMain.Controls.Add(this.tabPageAngebotspruefung);
			this.tabControlMain.Controls.Add(this.tabPageAbrechnung);
			this.tabControlMain.Controls.Add(this.tabPageKostenkontrolle);
			this.tabControlMain.Controls.Add(this.tabPageDebug);
			resources.ApplyResources(this.tabControlMain, "tabControlMain");
			this.tabControlMain.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControlMain.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PageTab_DrawItem);
			this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
			this.tabControlMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.PageTab_Selecting);
			// 
			// tabPageAusschreibung
			// 
			this.tabPageAusschreibung.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAusschreibung.Controls.Add(this.tableLayoutPanelAusschreibung);
			resources.ApplyResources(this.tabPageAusschreibung, "tabPageAusschreibung");
			this.tabPageAusschreibung.Name = "tabPageAusschreibung";
			// 
			// tableLayoutPanelAusschreibung
			// 
			resources.ApplyResources(this.tableLayoutPanelAusschreibung, "tableLayoutPanelAusschreibung");
			this.tableLayoutPanelAusschreibung.Controls.Add(this.hgSelector, 0, 0);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.kgSelector, 2, 1);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.checkBoxNullmengen, 2, 3);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.ltSelector, 2, 0);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.ogSelector, 0, 1);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.lbSelector, 0, 2);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.buttonElemente, 1, 3);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.posAddControl, 0, 3);
			this.tableLayoutPanelAusschreibung.Controls.Add(this.checkBoxRoundedValues, 2, 4);
			this.tableLayoutPanelAusschreibung.Name = "tableLayoutPanelAusschreibung";
			// 
			// hgSelector
			// 
			this.hgSelector.AllowCreateNew = true;
			this.tableLayoutPanelAusschreibung.SetColumnSpan(this.hgSelector, 2);
			resources.ApplyResources(this.hgSelector, "hgSelector");
			this.hgSelector.Name = "hgSelector";
			// 
			// kgSelector
			// 
			this.tableLayoutPanelAusschreibung.SetColumnSpan(this.kgSelector, 2);
			this.kgSelector.CurrentKg = null;
			resources.ApplyResources(this.kgSelector, "kgSelector");
			this.kgSelector.Name = "kgSelector";
			// 
			// checkBoxNullmengen
			// 
			resources.ApplyResources(this.checkBoxNullmengen, "checkBoxNullmengen");
			this.checkBoxNullmengen.Name = "checkBoxNullmengen";
			this.checkBoxNullmengen.UseVisualStyleBackColor = true;
			// 
			// ltSelector
			// 
			this.tableLayoutPanelAusschreibung.SetColumnSpan(this.ltSelector, 2);
			resources.ApplyResources(this.ltSelector, "ltSelector");
			this.ltSelector.Name = "ltSelector";
			// 
			// ogSelector
			// 
			this.ogSelector.AllowCreateNew = true;
			this.tableLayoutPanelAusschreibung.SetColumnSpan(this.ogSelector, 2);
			resources.ApplyResources(this.ogSelector, "ogSelector");
			this.ogSelector.IgnoreOgZusammengefasst = false;
			this.ogSelector.Name = "ogSelector";
			// 
			// lbSelector
			// 
			this.lbSelector.AllowCreateNew = true;
			this.tableLayoutPanelAusschreibung.SetColumnSpan(this.lbSelector, 2);
			resources.ApplyResources(this.lbSelector, "lbSelector");
			this.lbSelector.Name = "lbSelector";
			this.lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.LVPosition;
			this.lbSelector.ValueChanged += new System.EventHandler(this.UpdateSelectedLb);
			// 
			// buttonElemente
			// 
			resources.ApplyResources(this.buttonElemente, "buttonElemente");
			this.buttonElemente.Name = "buttonElemente";
			this.buttonElemente.UseVisualStyleBackColor = true;
			this.buttonElemente.Click += new System.EventHandler(this.buttonElemente_Click);
			// 
			// posAddControl
			// 
			resources.ApplyResources(this.posAddControl, "posAddControl");
			this.posAddControl.Name = "posAddControl";
			// 
			// checkBoxRoundedValues
			// 
			resources.ApplyResources(this.checkBoxRoundedValues, "checkBoxRoundedValues");
			this.checkBoxRoundedValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxRoundedValues.AutoSize = true;
			this.checkBoxRoundedValues.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxRoundedValues.Name = "checkBoxRoundedValues";
			this.checkBoxRoundedValues.UseVisualStyleBackColor = true;
			this.checkBoxRoundedValues.CheckedChanged += new System.EventHandler(this.checkBoxRoundedValues_CheckedChanged);
			// 
			// tabPageAnbotlegung
			// 
			this.tabPageAnbotlegung.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAnbotlegung.Controls.Add(this.tableLayoutPanelAngebotslegung);
			resources.ApplyResources(this.tabPageAnbotlegung, "tabPageAnbotlegung");
			this.tabPageAnbotlegung.Name = "tabPageAnbotlegung";
			// 
			// tableLayoutPanelAngebotslegung
			// 
			resources.ApplyResources(this.tableLayoutPanelAngebotslegung, "tableLayoutPanelAngebotslegung");
			this.tableLayoutPanelAngebotslegung.Controls.Add(this.priceTableSelectorCalc, 2, 2);
			this.tableLayoutPanelAngebotslegung.Controls.Add(this.checkBoxNullpreis, 2, 4);
			this.tableLayoutPanelAngebotslegung.Name = "tableLayoutPanelAngebotslegung";
			// 
			// priceTableSelectorCalc
			// 
			this.priceTableSelectorCalc.AllowCreateNew = false;
			this.tableLayoutPanelAngebotslegung.SetColumnSpan(this.priceTableSelectorCalc, 2);
			resources.ApplyResources(this.priceTableSelectorCalc, "priceTableSelectorCalc");
			this.priceTableSelectorCalc.Name = "priceTableSelectorCalc";
			this.priceTableSelectorCalc.Value = null;
			// 
			// checkBoxNullpreis
			// 
			resources.ApplyResources(this.checkBoxNullpreis, "checkBoxNullpreis");
			this.checkBoxNullpreis.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxNullpreis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxNullpreis.AutoSize = true;
			this.checkBoxNullpreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxNullpreis.Name = "checkBoxNullpreis";
			this.checkBoxNullpreis.UseVisualStyleBackColor = false;
			// 
			// tabPageKostenschaetzung
			// 
			this.tabPageKostenschaetzung.BackColor = System.Drawing.Color.Transparent;
			this.tabPageKostenschaetzung.Controls.Add(this.tableLayoutPanelKostenschaetzung);
			resources.ApplyResources(this.tabPageKostenschaetzung, "tabPageKostenschaetzung");
			this.tabPageKostenschaetzung.Name = "tabPageKostenschaetzung";
			// 
			// tableLayoutPanelKostenschaetzung
			// 
			resources.ApplyResources(this.tableLayoutPanelKostenschaetzung, "tableLayoutPanelKostenschaetzung");
			this.tableLayoutPanelKostenschaetzung.Controls.Add(this.priceTableSelectorEst, 2, 2);
			this.tableLayoutPanelKostenschaetzung.Controls.Add(this.preisIndexEingabe, 3, 3);
			this.tableLayoutPanelKostenschaetzung.Controls.Add(this.checkBoxKostenBrutto, 2, 3);
			this.tableLayoutPanelKostenschaetzung.Name = "tableLayoutPanelKostenschaetzung";
			// 
			// priceTableSelectorEst
			// 
			this.priceTableSelectorEst.AllowCreateNew = false;
			this.tableLayoutPanelKostenschaetzung.SetColumnSpan(this.priceTableSelectorEst, 2);
			resources.ApplyResources(this.priceTableSelectorEst, "priceTableSelectorEst");
			this.priceTableSelectorEst.Name = "priceTableSelectorEst";
			this.priceTableSelectorEst.Value = null;
			// 
			// preisIndexEingabe
			// 
			resources.ApplyResources(this.preisIndexEingabe, "preisIndexEingabe");
			this.preisIndexEingabe.Name = "preisIndexEingabe";
			this.tableLayoutPanelKostenschaetzung.SetRowSpan(this.preisIndexEingabe, 2);
			this.preisIndexEingabe.PreisIndexChanged += new System.EventHandler(this.preisIndexEingabe_PreisIndexChanged);
			// 
			// checkBoxKostenBrutto
			// 
			resources.ApplyResources(this.checkBoxKostenBrutto, "checkBoxKostenBrutto");
			this.checkBoxKostenBrutto.Name = "checkBoxKostenBrutto";
			this.checkBoxKostenBrutto.UseVisualStyleBackColor = true;
			this.checkBoxKostenBrutto.CheckedChanged += new System.EventHandler(this.checkBoxKostenBrutto_CheckedChanged);
			// 
			// tabPageAngebotspruefung
			// 
			this.tabPageAngebotspruefung.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAngebotspruefung.Controls.Add(this.splitContainerSpiegel);
			resources.ApplyResources(this.tabPageAngebotspruefung, "tabPageAngebotspruefung");
			this.tabPageAngebotspruefung.Name = "tabPageAngebotspruefung";
			// 
			// splitContainerSpiegel
			// 
			resources.ApplyResources(this.splitContainerSpiegel, "splitContainerSpiegel");
			this.splitContainerSpiegel.Name = "splitContainerSpiegel";
			// 
			// splitContainerSpiegel.Panel1
			// 
			this.splitContainerSpiegel.Panel1.Controls.Add(this.transparentPictureBoxSpiegel);
			this.splitContainerSpiegel.Panel1.Controls.Add(this.dataGridViewSpiegel);
			// 
			// splitContainerSpiegel.Panel2
			// 
			this.splitContainerSpiegel.Panel2.Controls.Add(this.buttonNeuBieter);
			this.splitContainerSpiegel.Panel2.Controls.Add(this.buttonAuswertung);
			this.splitContainerSpiegel.Panel2.Controls.Add(this.buttonEditBieter);
			this.splitContainerSpiegel.Panel2.Controls.Add(this.buttonDeleteBieter);
			// 
			// transparentPictureBoxSpiegel
			// 
			this.transparentPictureBoxSpiegel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.transparentPictureBoxSpiegel, "transparentPictureBoxSpiegel");
			this.transparentPictureBoxSpiegel.Name = "transparentPictureBoxSpiegel";
			this.transparentPictureBoxSpiegel.TabStop = false;
			// 
			// dataGridViewSpiegel
			// 
			this.dataGridViewSpiegel.AllowUserToAddRows = false;
			this.dataGridViewSpiegel.AllowUserToDeleteRows = false;
			this.dataGridViewSpiegel.AllowUserToResizeRows = false;
			this.dataGridViewSpiegel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewSpiegel.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGridViewSpiegel.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedVertical;
			this.dataGridViewSpiegel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			resources.ApplyResources(this.dataGridViewSpiegel, "dataGridViewSpiegel");
			this.dataGridViewSpiegel.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridViewSpiegel.EnableCompactMode = true;
			this.dataGridViewSpiegel.MultiSelect = false;
			this.dataGridViewSpiegel.Name = "dataGridViewSpiegel";
			this.dataGridViewSpiegel.RowHeadersVisible = false;
			this.dataGridViewSpiegel.RowTemplate.Height = 18;
			this.dataGridViewSpiegel.SelectedIndex = "";
			this.dataGridViewSpiegel.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.MultiSelection;
			this.dataGridViewSpiegel.ShowCellToolTips = false;
			this.dataGridViewSpiegel.VirtualMode = true;
			this.dataGridViewSpiegel.DeleteKeyPressed += new System.EventHandler(this.GridViewDeleteKeyPressed);
			this.dataGridViewSpiegel.SelectedRowChanged += new System.EventHandler(this.dataGridViewSpiegel_SelectionChanged);
			this.dataGridViewSpiegel.CellCheckBoxCheckChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpiegel_CellContentClick);
			this.dataGridViewSpiegel.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewSpiegel_CellFormatting);
			// 
			// buttonNeuBieter
			// 
			resources.ApplyResources(this.buttonNeuBieter, "buttonNeuBieter");
			this.buttonNeuBieter.Name = "buttonNeuBieter";
			this.buttonNeuBieter.UseVisualStyleBackColor = true;
			this.buttonNeuBieter.Click += new System.EventHandler(this.buttonNeuBieter_Click);
			// 
			// buttonAuswertung
			// 
			resources.ApplyResources(this.buttonAuswertung, "buttonAuswertung");
			this.buttonAuswertung.Name = "buttonAuswertung";
			this.buttonAuswertung.UseVisualStyleBackColor = true;
			this.buttonAuswertung.Click += new System.EventHandler(this.buttonAuswertung_Click);
			// 
			// buttonEditBieter
			// 
			resources.ApplyResources(this.buttonEditBieter, "buttonEditBieter");
			this.buttonEditBieter.Name = "buttonEditBieter";
			this.buttonEditBieter.UseVisualStyleBackColor = true;
			this.buttonEditBieter.Click += new System.EventHandler(this.buttonEditBieter_Click);
			// 
			// buttonDeleteBieter
			// 
			resources.ApplyResources(this.buttonDeleteBieter, "buttonDeleteBieter");
			this.buttonDeleteBieter.Name = "buttonDeleteBieter";
			this.buttonDeleteBieter.UseVisualStyleBackColor = true;
			this.buttonDeleteBieter.Click += new System.EventHandler(this.buttonDeleteBieter_Click);
			// 
			// tabPageAbrechnung
			// 
			this.tabPageAbrechnung.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tabPageAbrechnung, "tabPageAbrechnung");
			this.tabPageAbrechnung.Name = "tabPageAbrechnung";
			// 
			// tabPageKostenkontrolle
			// 
			this.tabPageKostenkontrolle.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tabPageKostenkontrolle, "tabPageKostenkontrolle");
			this.tabPageKostenkontrolle.Name = "tabPageKostenkontrolle";
			// 
			// tabPageDebug
			// 
			this.tabPageDebug.Controls.Add(this.textBoxDebugInput);
			this.tabPageDebug.Controls.Add(this.textBoxDebug);
			this.tabPageDebug.Controls.Add(this.comboBoxDebug);
			this.tabPageDebug.Controls.Add(this.buttonDEBUG);
			this.tabPageDebug.Controls.Add(this.buttonCLEARDEBUG);
			this.tabPageDebug.Controls.Add(this.labelDebugWindow);
			resources.ApplyResources(this.tabPageDebug, "tabPageDebug");
			this.tabPageDebug.Name = "tabPageDebug";
			this.tabPageDebug.UseVisualStyleBackColor = true;
			// 
			// textBoxDebugInput
			// 
			resources.ApplyResources(this.textBoxDebugInput, "textBoxDebugInput");
			this.textBoxDebugInput.Name = "textBoxDebugInput";
			// 
			// textBoxDebug
			// 
			resources.ApplyResources(this.textBoxDebug, "textBoxDebug");
			this.textBoxDebug.Name = "textBoxDebug";
			this.textBoxDebug.TabStop = false;
			// 
			// comboBoxDebug
			// 
			resources.ApplyResources(this.comboBoxDebug, "comboBoxDebug");
			this.comboBoxDebug.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxDebug.FormattingEnabled = true;
			this.comboBoxDebug.Items.AddRange(new object[] {
            resources.GetString("comboBoxDebug.Items"),
            resources.GetString("comboBoxDebug.Items1"),
            resources.GetString("comboBoxDebug.Items2"),
            resources.GetString("comboBoxDebug.Items3"),
            resources.GetString("comboBoxDebug.Items4"),
            resources.GetString("comboBoxDebug.Items5"),
            resources.GetString("comboBoxDebug.Items6"),
            resources.GetString("comboBoxDebug.Items7"),
            resources.GetString("comboBoxDebug.Items8"),
            resources.GetString("comboBoxDebug.Items9"),
            resources.GetString("comboBoxDebug.Items10"),
            resources.GetString("comboBoxDebug.Items11"),
            resources.GetString("comboBoxDebug.Items12"),
            resources.GetString("comboBoxDebug.Items13"),
            resources.GetString("comboBoxDebug.Items14"),
            resources.GetString("comboBoxDebug.Items15"),
            resources.GetString("comboBoxDebug.Items16"),
            resources.GetString("comboBoxDebug.Items17"),
            resources.GetString("comboBoxDebug.Items18"),
            resources.GetString("comboBoxDebug.Items19"),
            resources.GetString("comboBoxDebug.Items20"),
            resources.GetString("comboBoxDebug.Items21"),
            resources.GetString("comboBoxDebug.Items22"),
            resources.GetString("comboBoxDebug.Items23"),
            resources.GetString("comboBoxDebug.Items24"),
            resources.GetString("comboBoxDebug.Items25"),
            resources.GetString("comboBoxDebug.Items26"),
            resources.GetString("comboBoxDebug.Items27"),
            resources.GetString("comboBoxDebug.Items28"),
            resources.GetString("comboBoxDebug.Items29"),
            resources.GetString("comboBoxDebug.Items30"),
            resources.GetString("comboBoxDebug.Items31"),
            resources.GetString("comboBoxDebug.Items32"),
            resources.GetString("comboBoxDebug.Items33"),
            resources.GetString("comboBoxDebug.Items34"),
            resources.GetString("comboBoxDebug.Items35"),
            resources.GetString("comboBoxDebug.Items36"),
            resources.GetString("comboBoxDebug.Items37"),
            resources.GetString("comboBoxDebug.Items38"),
            resources.GetString("comboBoxDebug.Items39"),
            resources.GetString("comboBoxDebug.Items40"),
            resources.GetString("comboBoxDebug.Items41"),
            resources.GetString("comboBoxDebug.Items42")});
			this.comboBoxDebug.Name = "comboBoxDebug";
			// 
			// buttonDEBUG
			// 
			resources.ApplyResources(this.buttonDEBUG, "buttonDEBUG");
			this.buttonDEBUG.Name = "buttonDEBUG";
			this.buttonDEBUG.UseVisualStyleBackColor = true;
			this.buttonDEBUG.Click += new System.EventHandler(this.buttonDEBUG_Click);
			// 
			// buttonCLEARDEBUG
			// 
			resources.ApplyResources(this.buttonCLEARDEBUG, "buttonCLEARDEBUG");
			this.buttonCLEARDEBUG.Name = "buttonCLEARDEBUG";
			this.buttonCLEARDEBUG.UseVisualStyleBackColor = true;
			this.buttonCLEARDEBUG.Click += new System.EventHandler(this.buttonCLEARDEBUG_Click);
			// 
			// labelDebugWindow
			// 
			resources.ApplyResources(this.labelDebugWindow, "labelDebugWindow");
			this.labelDebugWindow.Name = "labelDebugWindow";
			// 
			// splitContainerMain
			// 
			resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.tableLayoutPanelNavigation);
			this.splitContainerMain.Panel1Collapsed = true;
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMain);
			// 
			// tableLayoutPanelNavigation
			// 
			resources.ApplyResources(this.tableLayoutPanelNavigation, "tableLayoutPanelNavigation");
			this.tableLayoutPanelNavigation.Controls.Add(this.treeViewMain, 0, 0);
			this.tableLayoutPanelNavigation.Controls.Add(this.checkBoxShowOnlyCurrentGroup, 0, 1);
			this.tableLayoutPanelNavigation.Name = "tableLayoutPanelNavigation";
			// 
			// treeViewMain
			// 
			resources.ApplyResources(this.treeViewMain, "treeViewMain");
			this.treeViewMain.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeViewMain.Name = "treeViewMain";
			this.treeViewMain.ShowOnlyGroups = false;
			// 
			// checkBoxShowOnlyCurrentGroup
			// 
			resources.ApplyResources(this.checkBoxShowOnlyCurrentGroup, "checkBoxShowOnlyCurrentGroup");
			this.checkBoxShowOnlyCurrentGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxShowOnlyCurrentGroup.AutoSize = true;
			this.checkBoxShowOnlyCurrentGroup.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.checkBoxShowOnlyCurrentGroup.Name = "checkBoxShowOnlyCurrentGroup";
			this.checkBoxShowOnlyCurrentGroup.UseVisualStyleBackColor = true;
			// 
			// dataGridViewMain
			// 
			this.dataGridViewMain.AllowUserToAddRows = false;
			this.dataGridViewMain.AllowUserToDeleteRows = false;
			this.dataGridViewMain.AllowUserToResizeRows = false;
			this.dataGridViewMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewMain.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dataGridViewMain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedVertical;
			this.dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			resources.ApplyResources(this.dataGridViewMain, "dataGridViewMain");
			this.dataGridViewMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridViewMain.EnableCompactMode = false;
			this.dataGridViewMain.MultiSelect = false;
			this.dataGridViewMain.Name = "dataGridViewMain";
			this.dataGridViewMain.RowHeadersVisible = false;
			this.dataGridViewMain.RowTemplate.Height = 18;
			this.dataGridViewMain.SelectedIndex = "";
			this.dataGridViewMain.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.MultiSelection;
			this.dataGridViewMain.ShowCellToolTips = false;
			this.dataGridViewMain.VirtualMode = true;
			this.dataGridViewMain.DeleteKeyPressed += new System.EventHandler(this.GridViewDeleteKeyPressed);
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProject,
            this.menuBearbeiten,
            this.menuDrucken,
            this.menuZusaetze,
            this.menuDatenaustausch,
            this.menuLokalisierung,
            this.menuPunktebewertung,
            this.menuEinstellungen,
            this.menuInfo});
			resources.ApplyResources(this.menuStripMain, "menuStripMain");
			this.menuStripMain.Name = "menuStripMain";
			// 
			// menuProject
			// 
			this.menuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProjektNew,
            this.menuProjektOpen,
            this.menuProjectAppend,
            this.menuDateiLvAdd,
            this.menuDateiLvAddAll,
            this.menuDateiLvRemove,
            this.menuProjektSeparator1,
            this.menuProjektSave,
            this.menuProjektSaveAs,
            this.menuProjektSeparator2,
            this.menuProjektSeparator3,
            this.menuProjektClose});
			this.menuProject.Name = "menuProject";
			resources.ApplyResources(this.menuProject, "menuProject");
			// 
			// menuProjektNew
			// 
			this.menuProjektNew.Name = "menuProjektNew";
			resources.ApplyResources(this.menuProjektNew, "menuProjektNew");
			this.menuProjektNew.Click += new System.EventHandler(this.menuProjectNew_Click);
			// 
			// menuProjektOpen
			// 
			this.menuProjektOpen.Name = "menuProjektOpen";
			resources.ApplyResources(this.menuProjektOpen, "menuProjektOpen");
			this.menuProjektOpen.Click += new System.EventHandler(this.MenuProjectOpen_Click);
			// 
			// menuProjectAppend
			// 
			this.menuProjectAppend.Name = "menuProjectAppend";
			resources.ApplyResources(this.menuProjectAppend, "menuProjectAppend");
			this.menuProjectAppend.Click += new System.EventHandler(this.menuProjectAppend_Click);
			// 
			// menuDateiLvAdd
			// 
			this.menuDateiLvAdd.Name = "menuDateiLvAdd";
			resources.ApplyResources(this.menuDateiLvAdd, "menuDateiLvAdd");
			this.menuDateiLvAdd.Click += new System.EventHandler(this.MenuDateiLvAdd_Click);
			// 
			// menuDateiLvAddAll
			// 
			this.menuDateiLvAddAll.Name = "menuDateiLvAddAll";
			resources.ApplyResources(this.menuDateiLvAddAll, "menuDateiLvAddAll");
			this.menuDateiLvAddAll.Click += new System.EventHandler(this.MenuDateiLvAddAll_Click);
			// 
			// menuDateiLvRemove
			// 
			this.menuDateiLvRemove.Name = "menuDateiLvRemove";
			resources.ApplyResources(this.menuDateiLvRemove, "menuDateiLvRemove");
			this.menuDateiLvRemove.Click += new System.EventHandler(this.MenuDateiLvRemove_Click);
			// 
			// menuProjektSeparator1
			// 
			this.menuProjektSeparator1.Name = "menuProjektSeparator1";
			resources.ApplyResources(this.menuProjektSeparator1, "menuProjektSeparator1");
			// 
			// menuProjektSave
			// 
			this.menuProjektSave.Name = "menuProjektSave";
			resources.ApplyResources(this.menuProjektSave, "menuProjektSave");
			this.menuProjektSave.Click += new System.EventHandler(this.MenuProjectSave_Click);
			// 
			// menuProjektSaveAs
			// 
			this.menuProjektSaveAs.Name = "menuProjektSaveAs";
			resources.ApplyResources(this.menuProjektSaveAs, "menuProjektSaveAs");
			this.menuProjektSaveAs.Click += new System.EventHandler(this.MenuProjectSaveAs_Click);
			// 
			// menuProjektSeparator2
			// 
			this.menuProjektSeparator2.Name = "menuProjektSeparator2";
			resources.ApplyResources(this.menuProjektSeparator2, "menuProjektSeparator2");
			// 
			// menuProjektSeparator3
			// 
			this.menuProjektSeparator3.Name = "menuProjektSeparator3";
			resources.ApplyResources(this.menuProjektSeparator3, "menuProjektSeparator3");
			// 
			// menuProjektClose
			// 
			this.menuProjektClose.Name = "menuProjektClose";
			resources.ApplyResources(this.menuProjektClose, "menuProjektClose");
			this.menuProjektClose.Click += new System.EventHandler(this.MenuProjectClose_Click);
			// 
			// menuBearbeiten
			// 
			this.menuBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBearbeitenProjektdaten,
            this.menuBearbeitenDeckblatt,
            this.menuBearbeitenDokumente,
            this.menuBearbeitenVergabebestimmungen,
            this.menuBearbeitenSchlusstext,
            this.menuBearbeitenParameter,
            this.menuBearbeitenTextVariable,
            this.menuBearbeitenSeparator1,
            this.menuBearbeitenAmBlHgOg,
            this.menuBearbeitenAmBlCollapseTitles,
            this.menuBearbeitenAmBlHideEmptyTitles,
            this.menuBearbeitenAmBlFormelNullzeilenEntfernen,
            this.menuBearbeitenAmBlPositionenEntfernen,
            this.menuBearbeitenAmBlKommentarzeilenEntfernen,
            this.menuBearbeitenAmBlSwitchModus,
            this.menuBearbeitenBieterBearbeiten,
            this.menuBearbeitenLuecken,
            this.menuBearbeitenNachlaesse,
            this.menuBearbeitenPreisumrechnung,
            this.menuBearbeitenKontrollsummen,
            this.menuBearbeitenVarianten,
            this.menuBearbeitenSeparator2,
            this.menuBearbeitenSchaetzpreise,
            this.menuBearbeitenPreisExport,
            this.menuBearbeitenReplaceLocalPreiseWithPreistabelle,
            this.menuBearbeitenPreisImport,
            this.menuBearbeitenPreistabellenVerwaltung,
            this.menuBearbeitenSeparator3,
            this.menuBearbeitenZuordungszeichen,
            this.menuBearbeitenVariantenzusammenstellungen,
            this.menuBearbeitenKostengruppen,
            this.menuBearbeitenAkz,
            this.menuBearbeitenLeistungsteile,
            this.menuBearbeitenSeperatorAbre1,
            this.menuBearbeitenNachlassAufschlagAbre,
            this.menuBearbeitenAbrechnungsmengen,
            this.menuBearbeitenUmrechnungsprozente,
            this.menuBearbeitenAuftraege});
			this.menuBearbeiten.Name = "menuBearbeiten";
			resources.ApplyResources(this.menuBearbeiten, "menuBearbeiten");
			// 
			// menuBearbeitenProjektdaten
			// 
			this.menuBearbeitenProjektdaten.Name = "menuBearbeitenProjektdaten";
			resources.ApplyResources(this.menuBearbeitenProjektdaten, "menuBearbeitenProjektdaten");
			this.menuBearbeitenProjektdaten.Click += new System.EventHandler(this.menuBearbeitenProjektdaten_Click);
			// 
			// menuBearbeitenDeckblatt
			// 
			this.menuBearbeitenDeckblatt.Name = "menuBearbeitenDeckblatt";
			resources.ApplyResources(this.menuBearbeitenDeckblatt, "menuBearbeitenDeckblatt");
			this.menuBearbeitenDeckblatt.Click += new System.EventHandler(this.menuBearbeitenDeckblatt_Click);
			// 
			// menuBearbeitenDokumente
			// 
			this.menuBearbeitenDokumente.Name = "menuBearbeitenDokumente";
			resources.ApplyResources(this.menuBearbeitenDokumente, "menuBearbeitenDokumente");
			this.menuBearbeitenDokumente.Click += new System.EventHandler(this.menuBearbeitenDokumente_Click);
			// 
			// menuBearbeitenVergabebestimmungen
			// 
			this.menuBearbeitenVergabebestimmungen.Name = "menuBearbeitenVergabebestimmungen";
			resources.ApplyResources(this.menuBearbeitenVergabebestimmungen, "menuBearbeitenVergabebestimmungen");
			this.menuBearbeitenVergabebestimmungen.Click += new System.EventHandler(this.menuBearbeitenVergabebestimmungen_Click);
			// 
			// menuBearbeitenSchlusstext
			// 
			this.menuBearbeitenSchlusstext.Name = "menuBearbeitenSchlusstext";
			resources.ApplyResources(this.menuBearbeitenSchlusstext, "menuBearbeitenSchlusstext");
			this.menuBearbeitenSchlusstext.Click += new System.EventHandler(this.menuBearbeitenSchlusstext_Click);
			// 
			// menuBearbeitenParameter
			// 
			this.menuBearbeitenParameter.Name = "menuBearbeitenParameter";
			resources.ApplyResources(this.menuBearbeitenParameter, "menuBearbeitenParameter");
			this.menuBearbeitenParameter.Click += new System.EventHandler(this.menuBearbeitenParameter_Click);
			// 
			// menuBearbeitenTextVariable
			// 
			this.menuBearbeitenTextVariable.Image = global::AVAUI.Properties.Resources.ava_variable_16;
			this.menuBearbeitenTextVariable.Name = "menuBearbeitenTextVariable";
			resources.ApplyResources(this.menuBearbeitenTextVariable, "menuBearbeitenTextVariable");
			this.menuBearbeitenTextVariable.Click += new System.EventHandler(this.menuBearbeitenVariable_Click);
			// 
			// menuBearbeitenSeparator1
			// 
			this.menuBearbeitenSeparator1.Name = "menuBearbeitenSeparator1";
			resources.ApplyResources(this.menuBearbeitenSeparator1, "menuBearbeitenSeparator1");
			// 
			// menuBearbeitenAmBlHgOg
			// 
			this.menuBearbeitenAmBlHgOg.Name = "menuBearbeitenAmBlHgOg";
			resources.ApplyResources(this.menuBearbeitenAmBlHgOg, "menuBearbeitenAmBlHgOg");
			this.menuBearbeitenAmBlHgOg.Enabled = false;
			this.menuBearbeitenAmBlHgOg.Visible = false;
			// 
			// menuBearbeitenAmBlCollapseTitles
			// 
			this.menuBearbeitenAmBlCollapseTitles.Name = "menuBearbeitenAmBlCollapseTitles";
			resources.ApplyResources(this.menuBearbeitenAmBlCollapseTitles, "menuBearbeitenAmBlCollapseTitles");
			// 
			// menuBearbeitenAmBlHideEmptyTitles
			// 
			this.menuBearbeitenAmBlHideEmptyTitles.CheckOnClick = true;
			this.menuBearbeitenAmBlHideEmptyTitles.Name = "menuBearbeitenAmBlHideEmptyTitles";
			resources.ApplyResources(this.menuBearbeitenAmBlHideEmptyTitles, "menuBearbeitenAmBlHideEmptyTitles");
			// 
			// menuBearbeitenAmBlFormelNullzeilenEntfernen
			// 
			this.menuBearbeitenAmBlFormelNullzeilenEntfernen.Name = "menuBearbeitenAmBlFormelNullzeilenEntfernen";
			resources.ApplyResources(this.menuBearbeitenAmBlFormelNullzeilenEntfernen, "menuBearbeitenAmBlFormelNullzeilenEntfernen");
			// 
			// menuBearbeitenAmBlPositionenEntfernen
			// 
			this.menuBearbeitenAmBlPositionenEntfernen.Name = "menuBearbeitenAmBlPositionenEntfernen";
			resources.ApplyResources(this.menuBearbeitenAmBlPositionenEntfernen, "menuBearbeitenAmBlPositionenEntfernen");
			// 
			// menuBearbeitenAmBlKommentarzeilenEntfernen
			// 
			this.menuBearbeitenAmBlKommentarzeilenEntfernen.Name = "menuBearbeitenAmBlKommentarzeilenEntfernen";
			resources.ApplyResources(this.menuBearbeitenAmBlKommentarzeilenEntfernen, "menuBearbeitenAmBlKommentarzeilenEntfernen");
			// 
			// menuBearbeitenAmBlSwitchModus
			// 
			this.menuBearbeitenAmBlSwitchModus.Name = "menuBearbeitenAmBlSwitchModus";
			resources.ApplyResources(this.menuBearbeitenAmBlSwitchModus, "menuBearbeitenAmBlSwitchModus");
			// 
			// menuBearbeitenBieterBearbeiten
			// 
			this.menuBearbeitenBieterBearbeiten.Name = "menuBearbeitenBieterBearbeiten";
			resources.ApplyResources(this.menuBearbeitenBieterBearbeiten, "menuBearbeitenBieterBearbeiten");
			this.menuBearbeitenBieterBearbeiten.Click += new System.EventHandler(this.menuBearbeitenPreise_Click);
			// 
			// menuBearbeitenLuecken
			// 
			this.menuBearbeitenLuecken.Image = global::AVAUI.Properties.Resources.lücke_16;
			this.menuBearbeitenLuecken.Name = "menuBearbeitenLuecken";
			resources.ApplyResources(this.menuBearbeitenLuecken, "menuBearbeitenLuecken");
			this.menuBearbeitenLuecken.Click += new System.EventHandler(this.menuBearbeitenLuecken_Click);
			// 
			// menuBearbeitenNachlaesse
			// 
			this.menuBearbeitenNachlaesse.Name = "menuBearbeitenNachlaesse";
			resources.ApplyResources(this.menuBearbeitenNachlaesse, "menuBearbeitenNachlaesse");
			this.menuBearbeitenNachlaesse.Click += new System.EventHandler(this.menuBearbeitenNachlaesse_Click);
			// 
			// menuBearbeitenPreisumrechnung
			// 
			this.menuBearbeitenPreisumrechnung.Name = "menuBearbeitenPreisumrechnung";
			resources.ApplyResources(this.menuBearbeitenPreisumrechnung, "menuBearbeitenPreisumrechnung");
			this.menuBearbeitenPreisumrechnung.Click += new System.EventHandler(this.menuBearbeitenPreisumrechnung_Click);
			// 
			// menuBearbeitenKontrollsummen
			// 
			this.menuBearbeitenKontrollsummen.Name = "menuBearbeitenKontrollsummen";
			resources.ApplyResources(this.menuBearbeitenKontrollsummen, "menuBearbeitenKontrollsummen");
			this.menuBearbeitenKontrollsummen.Click += new System.EventHandler(this.menuBearbeitenKontrollsummen_Click);
			// 
			// menuBearbeitenVarianten
			// 
			this.menuBearbeitenVarianten.Name = "menuBearbeitenVarianten";
			resources.ApplyResources(this.menuBearbeitenVarianten, "menuBearbeitenVarianten");
			this.menuBearbeitenVarianten.Click += new System.EventHandler(this.menuBearbeitenVarianten_Click);
			// 
			// menuBearbeitenSeparator2
			// 
			this.menuBearbeitenSeparator2.Name = "menuBearbeitenSeparator2";
			resources.ApplyResources(this.menuBearbeitenSeparator2, "menuBearbeitenSeparator2");
			// 
			// menuBearbeitenSchaetzpreise
			// 
			this.menuBearbeitenSchaetzpreise.Name = "menuBearbeitenSchaetzpreise";
			resources.ApplyResources(this.menuBearbeitenSchaetzpreise, "menuBearbeitenSchaetzpreise");
			this.menuBearbeitenSchaetzpreise.Click += new System.EventHandler(this.menuBearbeitenSchaetzpreise_Click);
			// 
			// menuBearbeitenPreisExport
			// 
			this.menuBearbeitenPreisExport.Name = "menuBearbeitenPreisExport";
			resources.ApplyResources(this.menuBearbeitenPreisExport, "menuBearbeitenPreisExport");
			this.menuBearbeitenPreisExport.Click += new System.EventHandler(this.menuBearbeitenPreisExport_Click);
			// 
			// menuBearbeitenReplaceLocalPreiseWithPreistabelle
			// 
			this.menuBearbeitenReplaceLocalPreiseWithPreistabelle.Name = "menuBearbeitenReplaceLocalPreiseWithPreistabelle";
			resources.ApplyResources(this.menuBearbeitenReplaceLocalPreiseWithPreistabelle, "menuBearbeitenReplaceLocalPreiseWithPreistabelle");
			this.menuBearbeitenReplaceLocalPreiseWithPreistabelle.Click += new System.EventHandler(this.menuBearbeitenReplaceLocalPreiseWithPreistabelle_Click);
			// 
			// menuBearbeitenPreisImport
			// 
			this.menuBearbeitenPreisImport.Name = "menuBearbeitenPreisImport";
			resources.ApplyResources(this.menuBearbeitenPreisImport, "menuBearbeitenPreisImport");
			this.menuBearbeitenPreisImport.Click += new System.EventHandler(this.menuBearbeitenPreisImport_Click);
			// 
			// menuBearbeitenPreistabellenVerwaltung
			// 
			this.menuBearbeitenPreistabellenVerwaltung.Name = "menuBearbeitenPreistabellenVerwaltung";
			resources.ApplyResources(this.menuBearbeitenPreistabellenVerwaltung, "menuBearbeitenPreistabellenVerwaltung");
			this.menuBearbeitenPreistabellenVerwaltung.Click += new System.EventHandler(this.menuBearbeitenPreistabellenVerwaltung_Click);
			// 
			// menuBearbeitenSeparator3
			// 
			this.menuBearbeitenSeparator3.Name = "menuBearbeitenSeparator3";
			resources.ApplyResources(this.menuBearbeitenSeparator3, "menuBearbeitenSeparator3");
			// 
			// menuBearbeitenZuordungszeichen
			// 
			this.menuBearbeitenZuordungszeichen.Name = "menuBearbeitenZuordungszeichen";
			resources.ApplyResources(this.menuBearbeitenZuordungszeichen, "menuBearbeitenZuordungszeichen");
			this.menuBearbeitenZuordungszeichen.Click += new System.EventHandler(this.menuBearbeitenZuordnungszeichen_Click);
			// 
			// menuBearbeitenVariantenzusammenstellungen
			// 
			this.menuBearbeitenVariantenzusammenstellungen.Name = "menuBearbeitenVariantenzusammenstellungen";
			resources.ApplyResources(this.menuBearbeitenVariantenzusammenstellungen, "menuBearbeitenVariantenzusammenstellungen");
			this.menuBearbeitenVariantenzusammenstellungen.Click += new System.EventHandler(this.menuBearbeitenVariantengruppen_Click);
			// 
			// menuBearbeitenKostengruppen
			// 
			this.menuBearbeitenKostengruppen.Name = "menuBearbeitenKostengruppen";
			resources.ApplyResources(this.menuBearbeitenKostengruppen, "menuBearbeitenKostengruppen");
			this.menuBearbeitenKostengruppen.Click += new System.EventHandler(this.menuBearbeitenKostengruppen_Click);
			// 
			// menuBearbeitenAkz
			// 
			this.menuBearbeitenAkz.Name = "menuBearbeitenAkz";
			resources.ApplyResources(this.menuBearbeitenAkz, "menuBearbeitenAkz");
			this.menuBearbeitenAkz.Click += new System.EventHandler(this.menuBearbeitenAKZ_Click);
			// 
			// menuBearbeitenLeistungsteile
			// 
			this.menuBearbeitenLeistungsteile.Name = "menuBearbeitenLeistungsteile";
			resources.ApplyResources(this.menuBearbeitenLeistungsteile, "menuBearbeitenLeistungsteile");
			this.menuBearbeitenLeistungsteile.Click += new System.EventHandler(this.menuBearbeitenLeistungsteile_Click);
			// 
			// menuBearbeitenSeperatorAbre1
			// 
			this.menuBearbeitenSeperatorAbre1.Name = "menuBearbeitenSeperatorAbre1";
			resources.ApplyResources(this.menuBearbeitenSeperatorAbre1, "menuBearbeitenSeperatorAbre1");
			// 
			// menuBearbeitenNachlassAufschlagAbre
			// 
			this.menuBearbeitenNachlassAufschlagAbre.Name = "menuBearbeitenNachlassAufschlagAbre";
			resources.ApplyResources(this.menuBearbeitenNachlassAufschlagAbre, "menuBearbeitenNachlassAufschlagAbre");
			this.menuBearbeitenNachlassAufschlagAbre.Click += new System.EventHandler(this.menuBearbeitenNachlassAufschlagAbre_Click);
			// 
			// menuBearbeitenAbrechnungsmengen
			// 
			this.menuBearbeitenAbrechnungsmengen.Name = "menuBearbeitenAbrechnungsmengen";
			resources.ApplyResources(this.menuBearbeitenAbrechnungsmengen, "menuBearbeitenAbrechnungsmengen");
			this.menuBearbeitenAbrechnungsmengen.Click += new System.EventHandler(this.menuBearbeitenAbrechnungsmengen_Click);
			// 
			// menuBearbeitenUmrechnungsprozente
			// 
			this.menuBearbeitenUmrechnungsprozente.Name = "menuBearbeitenUmrechnungsprozente";
			resources.ApplyResources(this.menuBearbeitenUmrechnungsprozente, "menuBearbeitenUmrechnungsprozente");
			this.menuBearbeitenUmrechnungsprozente.Click += new System.EventHandler(this.menuBearbeitenUmrechnungsprozente_Click);
			// 
			// menuBearbeitenAuftraege
			// 
			this.menuBearbeitenAuftraege.Name = "menuBearbeitenAuftraege";
			resources.ApplyResources(this.menuBearbeitenAuftraege, "menuBearbeitenAuftraege");
			this.menuBearbeitenAuftraege.Click += new System.EventHandler(this.menuBearbeitenAuftraege_Click);
			// 
			// menuDrucken
			// 
			this.menuDrucken.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenLeistungsverzeichnis,
            this.menuDruckenStammdaten,
            this.menuDruckenPreisspiegel,
            this.menuDruckenKostenschaetzung,
            this.menuDruckenKalkuliertePreise,
            this.menuDruckenSchaetzpreise,
            this.menuDruckenStichwortliste,
            this.menuDruckenProtokoll,
            this.menuDruckenZusammenstellung,
            this.menuDruckenVergabebestimmungen,
            this.menuDruckenPunktebewertung,
            this.menuDruckenSonderauswertung,
            this.menuDruckenSeparator1,
            this.menuDruckenTestPreisleiste,
            this.menuDruckenTestPreis,
            this.menuDruckenTestSpiegel,
            this.menuDruckenTestMbEinzel,
            this.menuDruckenTestDeckblatt,
            this.menuDruckenTestPdf,
            this.menuDruckenAuftragsLv,
            this.menuDruckenSollIstVergleich,
            this.menuDruckenTestMultiColTest,
            this.menuDruckenAbschlagsrechnung,
            this.menuDruckenTeilschlussrechnung,
            this.menuDruckenEinzelrechnung,
            this.menuDruckenSeparatorAbre1,
            this.menuDruckenAufmaßblatt});
			this.menuDrucken.Name = "menuDrucken";
			resources.ApplyResources(this.menuDrucken, "menuDrucken");
			// 
			// menuDruckenLeistungsverzeichnis
			// 
			this.menuDruckenLeistungsverzeichnis.Name = "menuDruckenLeistungsverzeichnis";
			resources.ApplyResources(this.menuDruckenLeistungsverzeichnis, "menuDruckenLeistungsverzeichnis");
			this.menuDruckenLeistungsverzeichnis.Click += new System.EventHandler(this.menuDruckenLeistungsverzeichnis_Click);
			// 
			// menuDruckenStammdaten
			// 
			this.menuDruckenStammdaten.Name = "menuDruckenStammdaten";
			resources.ApplyResources(this.menuDruckenStammdaten, "menuDruckenStammdaten");
			this.menuDruckenStammdaten.Click += new System.EventHandler(this.menuDruckenStammdaten_Click);
			// 
			// menuDruckenPreisspiegel
			// 
			this.menuDruckenPreisspiegel.Name = "menuDruckenPreisspiegel";
			resources.ApplyResources(this.menuDruckenPreisspiegel, "menuDruckenPreisspiegel");
			this.menuDruckenPreisspiegel.Click += new System.EventHandler(this.menuDruckenPreisspiegel_Click);
			// 
			// menuDruckenKostenschaetzung
			// 
			this.menuDruckenKostenschaetzung.Name = "menuDruckenKostenschaetzung";
			resources.ApplyResources(this.menuDruckenKostenschaetzung, "menuDruckenKostenschaetzung");
			this.menuDruckenKostenschaetzung.Click += new System.EventHandler(this.menuDruckenKostenschaetzung_Click);
			// 
			// menuDruckenKalkuliertePreise
			// 
			this.menuDruckenKalkuliertePreise.Name = "menuDruckenKalkuliertePreise";
			resources.ApplyResources(this.menuDruckenKalkuliertePreise, "menuDruckenKalkuliertePreise");
			this.menuDruckenKalkuliertePreise.Click += new System.EventHandler(this.menuDruckenKalkuliertePreise_Click);
			// 
			// menuDruckenSchaetzpreise
			// 
			this.menuDruckenSchaetzpreise.Name = "menuDruckenSchaetzpreise";
			resources.ApplyResources(this.menuDruckenSchaetzpreise, "menuDruckenSchaetzpreise");
			this.menuDruckenSchaetzpreise.Click += new System.EventHandler(this.menuDruckenSchaetzpreise_Click);
			// 
			// menuDruckenStichwortliste
			// 
			this.menuDruckenStichwortliste.Name = "menuDruckenStichwortliste";
			resources.ApplyResources(this.menuDruckenStichwortliste, "menuDruckenStichwortliste");
			this.menuDruckenStichwortliste.Click += new System.EventHandler(this.menuDruckenStichwortliste_Click);
			// 
			// menuDruckenProtokoll
			// 
			this.menuDruckenProtokoll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenProtokolleFehlerprotokoll,
            this.menuDruckenProtokolleLueckenprotokoll,
            this.menuDruckenProtokolleVariantenvergleich,
            this.menuDruckenProtokolleWesentlichePositionen,
            this.menuDruckenProtokolleGarantiemengen,
            this.menuDruckenProtokolleRegiepositionen});
			this.menuDruckenProtokoll.Name = "menuDruckenProtokoll";
			resources.ApplyResources(this.menuDruckenProtokoll, "menuDruckenProtokoll");
			this.menuDruckenProtokoll.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleFehlerprotokoll
			// 
			this.menuDruckenProtokolleFehlerprotokoll.Name = "menuDruckenProtokolleFehlerprotokoll";
			resources.ApplyResources(this.menuDruckenProtokolleFehlerprotokoll, "menuDruckenProtokolleFehlerprotokoll");
			this.menuDruckenProtokolleFehlerprotokoll.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleLueckenprotokoll
			// 
			this.menuDruckenProtokolleLueckenprotokoll.Name = "menuDruckenProtokolleLueckenprotokoll";
			resources.ApplyResources(this.menuDruckenProtokolleLueckenprotokoll, "menuDruckenProtokolleLueckenprotokoll");
			this.menuDruckenProtokolleLueckenprotokoll.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleVariantenvergleich
			// 
			this.menuDruckenProtokolleVariantenvergleich.Name = "menuDruckenProtokolleVariantenvergleich";
			resources.ApplyResources(this.menuDruckenProtokolleVariantenvergleich, "menuDruckenProtokolleVariantenvergleich");
			this.menuDruckenProtokolleVariantenvergleich.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleWesentlichePositionen
			// 
			this.menuDruckenProtokolleWesentlichePositionen.Name = "menuDruckenProtokolleWesentlichePositionen";
			resources.ApplyResources(this.menuDruckenProtokolleWesentlichePositionen, "menuDruckenProtokolleWesentlichePositionen");
			this.menuDruckenProtokolleWesentlichePositionen.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleGarantiemengen
			// 
			this.menuDruckenProtokolleGarantiemengen.Name = "menuDruckenProtokolleGarantiemengen";
			resources.ApplyResources(this.menuDruckenProtokolleGarantiemengen, "menuDruckenProtokolleGarantiemengen");
			this.menuDruckenProtokolleGarantiemengen.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenProtokolleRegiepositionen
			// 
			this.menuDruckenProtokolleRegiepositionen.Name = "menuDruckenProtokolleRegiepositionen";
			resources.ApplyResources(this.menuDruckenProtokolleRegiepositionen, "menuDruckenProtokolleRegiepositionen");
			this.menuDruckenProtokolleRegiepositionen.Click += new System.EventHandler(this.menuDruckenProtokoll_Click);
			// 
			// menuDruckenZusammenstellung
			// 
			this.menuDruckenZusammenstellung.Name = "menuDruckenZusammenstellung";
			resources.ApplyResources(this.menuDruckenZusammenstellung, "menuDruckenZusammenstellung");
			this.menuDruckenZusammenstellung.Click += new System.EventHandler(this.menuDruckenZusammenstellung_Click);
			// 
			// menuDruckenVergabebestimmungen
			// 
			this.menuDruckenVergabebestimmungen.Name = "menuDruckenVergabebestimmungen";
			resources.ApplyResources(this.menuDruckenVergabebestimmungen, "menuDruckenVergabebestimmungen");
			this.menuDruckenVergabebestimmungen.Click += new System.EventHandler(this.menuDruckenVergabebestimmungen_Click);
			// 
			// menuDruckenPunktebewertung
			// 
			this.menuDruckenPunktebewertung.Name = "menuDruckenPunktebewertung";
			resources.ApplyResources(this.menuDruckenPunktebewertung, "menuDruckenPunktebewertung");
			this.menuDruckenPunktebewertung.Click += new System.EventHandler(this.menuDruckenPunktebewertung_Click);
			// 
			// menuDruckenSonderauswertung
			// 
			this.menuDruckenSonderauswertung.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenSonderauswertungMittelpreisabweichung,
            this.menuDruckenSonderauswertungBieterlueckenvergleich,
            this.menuDruckenSonderauswertungPreisanteile,
            this.menuDruckenSonderauswertungPreisbereich,
            this.menuDruckenSonderauswertungPauschalpositionen,
            this.menuDruckenSonderauswertungAbcAnalyse});
			this.menuDruckenSonderauswertung.Name = "menuDruckenSonderauswertung";
			resources.ApplyResources(this.menuDruckenSonderauswertung, "menuDruckenSonderauswertung");
			// 
			// menuDruckenSonderauswertungMittelpreisabweichung
			// 
			this.menuDruckenSonderauswertungMittelpreisabweichung.Name = "menuDruckenSonderauswertungMittelpreisabweichung";
			resources.ApplyResources(this.menuDruckenSonderauswertungMittelpreisabweichung, "menuDruckenSonderauswertungMittelpreisabweichung");
			this.menuDruckenSonderauswertungMittelpreisabweichung.Click += new System.EventHandler(this.menuDruckenSonderauswertungMittelpreisabweichung_Click);
			// 
			// menuDruckenSonderauswertungBieterlueckenvergleich
			// 
			this.menuDruckenSonderauswertungBieterlueckenvergleich.Name = "menuDruckenSonderauswertungBieterlueckenvergleich";
			resources.ApplyResources(this.menuDruckenSonderauswertungBieterlueckenvergleich, "menuDruckenSonderauswertungBieterlueckenvergleich");
			this.menuDruckenSonderauswertungBieterlueckenvergleich.Click += new System.EventHandler(this.menuDruckenSonderauswertungBieterlueckenvergleich_Click);
			// 
			// menuDruckenSonderauswertungPreisanteile
			// 
			this.menuDruckenSonderauswertungPreisanteile.Name = "menuDruckenSonderauswertungPreisanteile";
			resources.ApplyResources(this.menuDruckenSonderauswertungPreisanteile, "menuDruckenSonderauswertungPreisanteile");
			this.menuDruckenSonderauswertungPreisanteile.Click += new System.EventHandler(this.menuDruckenSonderauswertungPreisanteile_Click);
			// 
			// menuDruckenSonderauswertungPreisbereich
			// 
			this.menuDruckenSonderauswertungPreisbereich.Name = "menuDruckenSonderauswertungPreisbereich";
			resources.ApplyResources(this.menuDruckenSonderauswertungPreisbereich, "menuDruckenSonderauswertungPreisbereich");
			this.menuDruckenSonderauswertungPreisbereich.Click += new System.EventHandler(this.menuDruckenSonderauswertungPreisbereich_Click);
			// 
			// menuDruckenSonderauswertungPauschalpositionen
			// 
			this.menuDruckenSonderauswertungPauschalpositionen.Name = "menuDruckenSonderauswertungPauschalpositionen";
			resources.ApplyResources(this.menuDruckenSonderauswertungPauschalpositionen, "menuDruckenSonderauswertungPauschalpositionen");
			this.menuDruckenSonderauswertungPauschalpositionen.Click += new System.EventHandler(this.menuDruckenSonderauswertungPauschalpositionen_Click);
			// 
			// menuDruckenSonderauswertungAbcAnalyse
			// 
			this.menuDruckenSonderauswertungAbcAnalyse.Name = "menuDruckenSonderauswertungAbcAnalyse";
			resources.ApplyResources(this.menuDruckenSonderauswertungAbcAnalyse, "menuDruckenSonderauswertungAbcAnalyse");
			this.menuDruckenSonderauswertungAbcAnalyse.Click += new System.EventHandler(this.menuDruckenSonderauswertungAbcAnalyse_Click);
			// 
			// menuDruckenSeparator1
			// 
			this.menuDruckenSeparator1.Name = "menuDruckenSeparator1";
			resources.ApplyResources(this.menuDruckenSeparator1, "menuDruckenSeparator1");
			// 
			// menuDruckenTestPreisleiste
			// 
			this.menuDruckenTestPreisleiste.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenTestPreisleisteTwoPart,
            this.menuDruckenTestPreisleisteThreePart,
            this.menuDruckenTestPreisleisteOnePart,
            this.menuDruckenTestPreisleisteOnePartShort,
            this.menuDruckenTestMenge,
            this.menuDruckenTestPreisleisteZusammenstellung});
			this.menuDruckenTestPreisleiste.Name = "menuDruckenTestPreisleiste";
			resources.ApplyResources(this.menuDruckenTestPreisleiste, "menuDruckenTestPreisleiste");
			// 
			// menuDruckenTestPreisleisteTwoPart
			// 
			this.menuDruckenTestPreisleisteTwoPart.Name = "menuDruckenTestPreisleisteTwoPart";
			resources.ApplyResources(this.menuDruckenTestPreisleisteTwoPart, "menuDruckenTestPreisleisteTwoPart");
			this.menuDruckenTestPreisleisteTwoPart.Click += new System.EventHandler(this.menuDruckenTestPreisleiste2Part_Click);
			// 
			// menuDruckenTestPreisleisteThreePart
			// 
			this.menuDruckenTestPreisleisteThreePart.Name = "menuDruckenTestPreisleisteThreePart";
			resources.ApplyResources(this.menuDruckenTestPreisleisteThreePart, "menuDruckenTestPreisleisteThreePart");
			this.menuDruckenTestPreisleisteThreePart.Click += new System.EventHandler(this.menuDruckenTestPreisleisteMultiPart_Click);
			// 
			// menuDruckenTestPreisleisteOnePart
			// 
			this.menuDruckenTestPreisleisteOnePart.Name = "menuDruckenTestPreisleisteOnePart";
			resources.ApplyResources(this.menuDruckenTestPreisleisteOnePart, "menuDruckenTestPreisleisteOnePart");
			this.menuDruckenTestPreisleisteOnePart.Click += new System.EventHandler(this.menuDruckenTestPreisleiste1Part_Click);
			// 
			// menuDruckenTestPreisleisteOnePartShort
			// 
			this.menuDruckenTestPreisleisteOnePartShort.Name = "menuDruckenTestPreisleisteOnePartShort";
			resources.ApplyResources(this.menuDruckenTestPreisleisteOnePartShort, "menuDruckenTestPreisleisteOnePartShort");
			this.menuDruckenTestPreisleisteOnePartShort.Click += new System.EventHandler(this.menuDruckenTestPreisleiste1PartShort_Click);
			// 
			// menuDruckenTestMenge
			// 
			this.menuDruckenTestMenge.Name = "menuDruckenTestMenge";
			resources.ApplyResources(this.menuDruckenTestMenge, "menuDruckenTestMenge");
			this.menuDruckenTestMenge.Click += new System.EventHandler(this.menuDruckenTestMenge_Click);
			// 
			// menuDruckenTestPreisleisteZusammenstellung
			// 
			this.menuDruckenTestPreisleisteZusammenstellung.Name = "menuDruckenTestPreisleisteZusammenstellung";
			resources.ApplyResources(this.menuDruckenTestPreisleisteZusammenstellung, "menuDruckenTestPreisleisteZusammenstellung");
			this.menuDruckenTestPreisleisteZusammenstellung.Click += new System.EventHandler(this.menuDruckenTestZusammenstellungPreisleiste_Click);
			// 
			// menuDruckenTestPreis
			// 
			this.menuDruckenTestPreis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenTestPreisTwoPart,
            this.menuDruckenTestPreisThreePart,
            this.menuDruckenTestPreisOnePart,
            this.menuDruckenTestPreisOnePartShort,
            this.menuDruckenTestPreisZusammenstellung});
			this.menuDruckenTestPreis.Name = "menuDruckenTestPreis";
			resources.ApplyResources(this.menuDruckenTestPreis, "menuDruckenTestPreis");
			// 
			// menuDruckenTestPreisTwoPart
			// 
			this.menuDruckenTestPreisTwoPart.Name = "menuDruckenTestPreisTwoPart";
			resources.ApplyResources(this.menuDruckenTestPreisTwoPart, "menuDruckenTestPreisTwoPart");
			this.menuDruckenTestPreisTwoPart.Click += new System.EventHandler(this.menuDruckenTestPreis2Part_Click);
			// 
			// menuDruckenTestPreisThreePart
			// 
			this.menuDruckenTestPreisThreePart.Name = "menuDruckenTestPreisThreePart";
			resources.ApplyResources(this.menuDruckenTestPreisThreePart, "menuDruckenTestPreisThreePart");
			this.menuDruckenTestPreisThreePart.Click += new System.EventHandler(this.menuDruckenTestPreisMultiPart_Click);
			// 
			// menuDruckenTestPreisOnePart
			// 
			this.menuDruckenTestPreisOnePart.Name = "menuDruckenTestPreisOnePart";
			resources.ApplyResources(this.menuDruckenTestPreisOnePart, "menuDruckenTestPreisOnePart");
			this.menuDruckenTestPreisOnePart.Click += new System.EventHandler(this.menuDruckenTestPreis1Part_Click);
			// 
			// menuDruckenTestPreisOnePartShort
			// 
			this.menuDruckenTestPreisOnePartShort.Name = "menuDruckenTestPreisOnePartShort";
			resources.ApplyResources(this.menuDruckenTestPreisOnePartShort, "menuDruckenTestPreisOnePartShort");
			this.menuDruckenTestPreisOnePartShort.Click += new System.EventHandler(this.menuDruckenTestPreis1PartShort_Click);
			// 
			// menuDruckenTestPreisZusammenstellung
			// 
			this.menuDruckenTestPreisZusammenstellung.Name = "menuDruckenTestPreisZusammenstellung";
			resources.ApplyResources(this.menuDruckenTestPreisZusammenstellung, "menuDruckenTestPreisZusammenstellung");
			this.menuDruckenTestPreisZusammenstellung.Click += new System.EventHandler(this.menuDruckenTestZusammenstellungPreis_Click);
			// 
			// menuDruckenTestSpiegel
			// 
			this.menuDruckenTestSpiegel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDruckenTestSpiegelPositionStats,
            this.menuDruckenTestBieterPositions});
			this.menuDruckenTestSpiegel.Name = "menuDruckenTestSpiegel";
			resources.ApplyResources(this.menuDruckenTestSpiegel, "menuDruckenTestSpiegel");
			// 
			// menuDruckenTestSpiegelPositionStats
			// 
			this.menuDruckenTestSpiegelPositionStats.Name = "menuDruckenTestSpiegelPositionStats";
			resources.ApplyResources(this.menuDruckenTestSpiegelPositionStats, "menuDruckenTestSpiegelPositionStats");
			this.menuDruckenTestSpiegelPositionStats.Click += new System.EventHandler(this.menuDruckenTestSpiegelPositionStats_Click);
			// 
			// menuDruckenTestBieterPositions
			// 
			this.menuDruckenTestBieterPositions.Name = "menuDruckenTestBieterPositions";
			resources.ApplyResources(this.menuDruckenTestBieterPositions, "menuDruckenTestBieterPositions");
			this.menuDruckenTestBieterPositions.Click += new System.EventHandler(this.menuDruckenTestBieterPositions_Click);
			// 
			// menuDruckenTestMbEinzel
			// 
			this.menuDruckenTestMbEinzel.Name = "menuDruckenTestMbEinzel";
			resources.ApplyResources(this.menuDruckenTestMbEinzel, "menuDruckenTestMbEinzel");
			this.menuDruckenTestMbEinzel.Click += new System.EventHandler(this.menuDruckenTestMbEinzel_Click);
			// 
			// menuDruckenTestDeckblatt
			// 
			this.menuDruckenTestDeckblatt.Name = "menuDruckenTestDeckblatt";
			resources.ApplyResources(this.menuDruckenTestDeckblatt, "menuDruckenTestDeckblatt");
			// 
			// menuDruckenTestPdf
			// 
			this.menuDruckenTestPdf.Name = "menuDruckenTestPdf";
			resources.ApplyResources(this.menuDruckenTestPdf, "menuDruckenTestPdf");
			this.menuDruckenTestPdf.Click += new System.EventHandler(this.menuDruckenTestPdf_Click);
			// 
			// menuDruckenAuftragsLv
			// 
			this.menuDruckenAuftragsLv.Name = "menuDruckenAuftragsLv";
			resources.ApplyResources(this.menuDruckenAuftragsLv, "menuDruckenAuftragsLv");
			this.menuDruckenAuftragsLv.Click += new System.EventHandler(this.menuDruckenAuftragsLv_Click);
			// 
			// menuDruckenSollIstVergleich
			// 
			this.menuDruckenSollIstVergleich.Name = "menuDruckenSollIstVergleich";
			resources.ApplyResources(this.menuDruckenSollIstVergleich, "menuDruckenSollIstVergleich");
			this.menuDruckenSollIstVergleich.Click += new System.EventHandler(this.menuDruckenSollIstVergleich_Click);
			// 
			// menuDruckenTestMultiColTest
			// 
			this.menuDruckenTestMultiColTest.Name = "menuDruckenTestMultiColTest";
			resources.ApplyResources(this.menuDruckenTestMultiColTest, "menuDruckenTestMultiColTest");
			this.menuDruckenTestMultiColTest.Click += new System.EventHandler(this.menuDruckenTestMultiCol_Click);
			// 
			// menuDruckenAbschlagsrechnung
			// 
			this.menuDruckenAbschlagsrechnung.Name = "menuDruckenAbschlagsrechnung";
			resources.ApplyResources(this.menuDruckenAbschlagsrechnung, "menuDruckenAbschlagsrechnung");
			this.menuDruckenAbschlagsrechnung.Click += new System.EventHandler(this.menuDruckenRechnung_Click);
			// 
			// menuDruckenTeilschlussrechnung
			// 
			this.menuDruckenTeilschlussrechnung.Name = "menuDruckenTeilschlussrechnung";
			resources.ApplyResources(this.menuDruckenTeilschlussrechnung, "menuDruckenTeilschlussrechnung");
			// 
			// menuDruckenEinzelrechnung
			// 
			this.menuDruckenEinzelrechnung.Name = "menuDruckenEinzelrechnung";
			resources.ApplyResources(this.menuDruckenEinzelrechnung, "menuDruckenEinzelrechnung");
			// 
			// menuDruckenSeparatorAbre1
			// 
			this.menuDruckenSeparatorAbre1.Name = "menuDruckenSeparatorAbre1";
			resources.ApplyResources(this.menuDruckenSeparatorAbre1, "menuDruckenSeparatorAbre1");
			// 
			// menuDruckenAufmaßblatt
			// 
			this.menuDruckenAufmaßblatt.Name = "menuDruckenAufmaßblatt";
			resources.ApplyResources(this.menuDruckenAufmaßblatt, "menuDruckenAufmaßblatt");
			this.menuDruckenAufmaßblatt.Click += new System.EventHandler(this.menuDruckenAufmaßblatt_Click);
			// 
			// menuZusaetze
			// 
			this.menuZusaetze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZusaetzeMengenberechnung,
            this.menuZusaetzeKalkulation,
            this.menuZusaetzeBauzeitplan,
            this.menuZusaetzeBaukoordination,
            this.menuZusaetzeKontaktdatenbank,
            this.baukostenindexverwaltungToolStripMenuItem,
            this.menuZusaetzeKostenMengenAuswertung,
            this.menuZusaetzeSollIstVergleich,
            this.menuZusaetzeSeparator1,
            this.menuZusaetzeDatenuebergabeAbrechnung,
            this.menuZusaetzePreiseFuerKostenschaetzung,
            this.menuZusaetzeSeparator2,
            this.menuZusaetzeMengenNullSetzen,
            this.menuZusaetzePreiseNullSetzen,
            this.menuZusaetzeLvGliederungOptimieren,
            this.menuZusaetzeLvUeberpruefen,
            this.menuZusaetzePositionspapierkorbLeeren,
            this.menuZusaetzeSeparator3,
            this.menuZusaetzeLeistungsbuchAustauschen,
            this.menuZusaetzeTexteErsetzen,
            this.menuZusaetzeStammpositionenKopieren,
            this.menuZusaetzeOverridenPositionenErsetzen,
            this.menuZusaetzeSchaetzpreiseKopieren,
            this.menuZusaetzeCalcPreiseKopieren,
            this.menuZusaetzeBaukostenindex,
            this.menuZusaetzeBackupRestore});
			this.menuZusaetze.Name = "menuZusaetze";
			resources.ApplyResources(this.menuZusaetze, "menuZusaetze");
			this.menuZusaetze.DropDownOpening += new System.EventHandler(this.menuZusaetze_DropDownOpening);
			// 
			// menuZusaetzeMengenberechnung
			// 
			this.menuZusaetzeMengenberechnung.Name = "menuZusaetzeMengenberechnung";
			resources.ApplyResources(this.menuZusaetzeMengenberechnung, "menuZusaetzeMengenberechnung");
			this.menuZusaetzeMengenberechnung.Click += new System.EventHandler(this.menuZusaetzeMengenberechnung_Click);
			// 
			// menuZusaetzeKalkulation
			// 
			this.menuZusaetzeKalkulation.Name = "menuZusaetzeKalkulation";
			resources.ApplyResources(this.menuZusaetzeKalkulation, "menuZusaetzeKalkulation");
			this.menuZusaetzeKalkulation.Click += new System.EventHandler(this.menuZusaetzeKalkulation_Click);
			// 
			// menuZusaetzeBauzeitplan
			// 
			this.menuZusaetzeBauzeitplan.Name = "menuZusaetzeBauzeitplan";
			resources.ApplyResources(this.menuZusaetzeBauzeitplan, "menuZusaetzeBauzeitplan");
			this.menuZusaetzeBauzeitplan.Click += new System.EventHandler(this.menuZusaetzeBauzeitplan_Click);
			// 
			// menuZusaetzeBaukoordination
			// 
			this.menuZusaetzeBaukoordination.Name = "menuZusaetzeBaukoordination";
			resources.ApplyResources(this.menuZusaetzeBaukoordination, "menuZusaetzeBaukoordination");
			this.menuZusaetzeBaukoordination.Click += new System.EventHandler(this.menuZusaetzeBaukoordination_Click);
			// 
			// menuZusaetzeKontaktdatenbank
			// 
			this.menuZusaetzeKontaktdatenbank.Image = global::AVAUI.Properties.Resources.kdb_kontakt_anzeigen;
			this.menuZusaetzeKontaktdatenbank.Name = "menuZusaetzeKontaktdatenbank";
			resources.ApplyResources(this.menuZusaetzeKontaktdatenbank, "menuZusaetzeKontaktdatenbank");
			this.menuZusaetzeKontaktdatenbank.Click += new System.EventHandler(this.menuZusaetzeKontaktdatenbank_Click);
			// 
			// baukostenindexverwaltungToolStripMenuItem
			// 
			this.baukostenindexverwaltungToolStripMenuItem.Name = "baukostenindexverwaltungToolStripMenuItem";
			resources.ApplyResources(this.baukostenindexverwaltungToolStripMenuItem, "baukostenindexverwaltungToolStripMenuItem");
			this.baukostenindexverwaltungToolStripMenuItem.Click += new System.EventHandler(this.menuZusaetzeBaukostenindex_Click);
			// 
			// menuZusaetzeKostenMengenAuswertung
			// 
			this.menuZusaetzeKostenMengenAuswertung.Name = "menuZusaetzeKostenMengenAuswertung";
			resources.ApplyResources(this.menuZusaetzeKostenMengenAuswertung, "menuZusaetzeKostenMengenAuswertung");
			this.menuZusaetzeKostenMengenAuswertung.Click += new System.EventHandler(this.menuZusaetzeKostenMengenAuswertung_Click);
			// 
			// menuZusaetzeSollIstVergleich
			// 
			this.menuZusaetzeSollIstVergleich.Name = "menuZusaetzeSollIstVergleich";
			resources.ApplyResources(this.menuZusaetzeSollIstVergleich, "menuZusaetzeSollIstVergleich");
			this.menuZusaetzeSollIstVergleich.Click += new System.EventHandler(this.menuZusaetzeSollIstVergleich_Click);
			// 
			// menuZusaetzeSeparator1
			// 
			this.menuZusaetzeSeparator1.Name = "menuZusaetzeSeparator1";
			resources.ApplyResources(this.menuZusaetzeSeparator1, "menuZusaetzeSeparator1");
			// 
			// menuZusaetzeDatenuebergabeAbrechnung
			// 
			this.menuZusaetzeDatenuebergabeAbrechnung.Name = "menuZusaetzeDatenuebergabeAbrechnung";
			resources.ApplyResources(this.menuZusaetzeDatenuebergabeAbrechnung, "menuZusaetzeDatenuebergabeAbrechnung");
			this.menuZusaetzeDatenuebergabeAbrechnung.Click += new System.EventHandler(this.menuZusaetzeDatenuebergabeAbrechnung_Click);
			// 
			// menuZusaetzePreiseFuerKostenschaetzung
			// 
			this.menuZusaetzePreiseFuerKostenschaetzung.Name = "menuZusaetzePreiseFuerKostenschaetzung";
			resources.ApplyResources(this.menuZusaetzePreiseFuerKostenschaetzung, "menuZusaetzePreiseFuerKostenschaetzung");
			this.menuZusaetzePreiseFuerKostenschaetzung.Click += new System.EventHandler(this.menuZusaetzePreiseFuerKostenschaetzung_Click);
			// 
			// menuZusaetzeSeparator2
			// 
			this.menuZusaetzeSeparator2.Name = "menuZusaetzeSeparator2";
			resources.ApplyResources(this.menuZusaetzeSeparator2, "menuZusaetzeSeparator2");
			// 
			// menuZusaetzeMengenNullSetzen
			// 
			this.menuZusaetzeMengenNullSetzen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZusaetzeMengenNullSetzenAlle,
            this.menuZusaetzeMengenNullSetzenMengenberechnung,
            this.menuZusaetzeMengenNullSetzenMengen});
			this.menuZusaetzeMengenNullSetzen.Name = "menuZusaetzeMengenNullSetzen";
			resources.ApplyResources(this.menuZusaetzeMengenNullSetzen, "menuZusaetzeMengenNullSetzen");
			this.menuZusaetzeMengenNullSetzen.DropDownOpening += new System.EventHandler(this.menuZusaetzeMengenNullSetzen_DropDownOpening);
			// 
			// menuZusaetzeMengenNullSetzenAlle
			// 
			this.menuZusaetzeMengenNullSetzenAlle.Name = "menuZusaetzeMengenNullSetzenAlle";
			resources.ApplyResources(this.menuZusaetzeMengenNullSetzenAlle, "menuZusaetzeMengenNullSetzenAlle");
			this.menuZusaetzeMengenNullSetzenAlle.Click += new System.EventHandler(this.menuZusaetzeMengenNullSetzenAlle_Click);
			// 
			// menuZusaetzeMengenNullSetzenMengenberechnung
			// 
			this.menuZusaetzeMengenNullSetzenMengenberechnung.Name = "menuZusaetzeMengenNullSetzenMengenberechnung";
			resources.ApplyResources(this.menuZusaetzeMengenNullSetzenMengenberechnung, "menuZusaetzeMengenNullSetzenMengenberechnung");
			this.menuZusaetzeMengenNullSetzenMengenberechnung.Click += new System.EventHandler(this.menuZusaetzeMengenNullSetzenMengenberechnung_Click);
			// 
			// menuZusaetzeMengenNullSetzenMengen
			// 
			this.menuZusaetzeMengenNullSetzenMengen.Name = "menuZusaetzeMengenNullSetzenMengen";
			resources.ApplyResources(this.menuZusaetzeMengenNullSetzenMengen, "menuZusaetzeMengenNullSetzenMengen");
			this.menuZusaetzeMengenNullSetzenMengen.Click += new System.EventHandler(this.menuZusaetzeMengenNullSetzenMengen_Click);
			// 
			// menuZusaetzePreiseNullSetzen
			// 
			this.menuZusaetzePreiseNullSetzen.Name = "menuZusaetzePreiseNullSetzen";
			resources.ApplyResources(this.menuZusaetzePreiseNullSetzen, "menuZusaetzePreiseNullSetzen");
			this.menuZusaetzePreiseNullSetzen.Click += new System.EventHandler(this.menuZusaetzePreiseNullSetzen_Click);
			// 
			// menuZusaetzeLvGliederungOptimieren
			// 
			this.menuZusaetzeLvGliederungOptimieren.Name = "menuZusaetzeLvGliederungOptimieren";
			resources.ApplyResources(this.menuZusaetzeLvGliederungOptimieren, "menuZusaetzeLvGliederungOptimieren");
			this.menuZusaetzeLvGliederungOptimieren.Click += new System.EventHandler(this.menuZusaetzeLvGliederungOptimieren_Click);
			// 
			// menuZusaetzeLvUeberpruefen
			// 
			this.menuZusaetzeLvUeberpruefen.Name = "menuZusaetzeLvUeberpruefen";
			resources.ApplyResources(this.menuZusaetzeLvUeberpruefen, "menuZusaetzeLvUeberpruefen");
			this.menuZusaetzeLvUeberpruefen.Click += new System.EventHandler(this.menuZusaetzeLvUeberpruefen_Click);
			// 
			// menuZusaetzePositionspapierkorbLeeren
			// 
			this.menuZusaetzePositionspapierkorbLeeren.Name = "menuZusaetzePositionspapierkorbLeeren";
			resources.ApplyResources(this.menuZusaetzePositionspapierkorbLeeren, "menuZusaetzePositionspapierkorbLeeren");
			this.menuZusaetzePositionspapierkorbLeeren.Click += new System.EventHandler(this.menuZusaetzePositionsPapierkorbLeeren_Click);
			// 
			// menuZusaetzeSeparator3
			// 
			this.menuZusaetzeSeparator3.Name = "menuZusaetzeSeparator3";
			resources.ApplyResources(this.menuZusaetzeSeparator3, "menuZusaetzeSeparator3");
			// 
			// menuZusaetzeLeistungsbuchAustauschen
			// 
			this.menuZusaetzeLeistungsbuchAustauschen.Name = "menuZusaetzeLeistungsbuchAustauschen";
			resources.ApplyResources(this.menuZusaetzeLeistungsbuchAustauschen, "menuZusaetzeLeistungsbuchAustauschen");
			this.menuZusaetzeLeistungsbuchAustauschen.Click += new System.EventHandler(this.menuZusaetzeLeistungsbuchAustauschen_Click);
			// 
			// menuZusaetzeTexteErsetzen
			// 
			this.menuZusaetzeTexteErsetzen.Name = "menuZusaetzeTexteErsetzen";
			resources.ApplyResources(this.menuZusaetzeTexteErsetzen, "menuZusaetzeTexteErsetzen");
			this.menuZusaetzeTexteErsetzen.Click += new System.EventHandler(this.menuZusaetzeTexteErsetzen_Click);
			// 
			// menuZusaetzeStammpositionenKopieren
			// 
			this.menuZusaetzeStammpositionenKopieren.Name = "menuZusaetzeStammpositionenKopieren";
			resources.ApplyResources(this.menuZusaetzeStammpositionenKopieren, "menuZusaetzeStammpositionenKopieren");
			this.menuZusaetzeStammpositionenKopieren.Click += new System.EventHandler(this.menuZusaetzeKopieStammZPos_Click);
			// 
			// menuZusaetzeOverridenPositionenErsetzen
			// 
			this.menuZusaetzeOverridenPositionenErsetzen.Name = "menuZusaetzeOverridenPositionenErsetzen";
			resources.ApplyResources(this.menuZusaetzeOverridenPositionenErsetzen, "menuZusaetzeOverridenPositionenErsetzen");
			this.menuZusaetzeOverridenPositionenErsetzen.Click += new System.EventHandler(this.menuZusaetzeOverridenPositionenErsetzen_Click);
			// 
			// menuZusaetzeSchaetzpreiseKopieren
			// 
			this.menuZusaetzeSchaetzpreiseKopieren.Name = "menuZusaetzeSchaetzpreiseKopieren";
			resources.ApplyResources(this.menuZusaetzeSchaetzpreiseKopieren, "menuZusaetzeSchaetzpreiseKopieren");
			this.menuZusaetzeSchaetzpreiseKopieren.Click += new System.EventHandler(this.menuZusaetzeKopieSchaetzpreis_Click);
			// 
			// menuZusaetzeCalcPreiseKopieren
			// 
			this.menuZusaetzeCalcPreiseKopieren.Name = "menuZusaetzeCalcPreiseKopieren";
			resources.ApplyResources(this.menuZusaetzeCalcPreiseKopieren, "menuZusaetzeCalcPreiseKopieren");
			this.menuZusaetzeCalcPreiseKopieren.Click += new System.EventHandler(this.menuZusaetzeCalcPreiseKopieren_Click);
			// 
			// menuZusaetzeBaukostenindex
			// 
			this.menuZusaetzeBaukostenindex.Name = "menuZusaetzeBaukostenindex";
			resources.ApplyResources(this.menuZusaetzeBaukostenindex, "menuZusaetzeBaukostenindex");
			// 
			// menuZusaetzeBackupRestore
			// 
			this.menuZusaetzeBackupRestore.Image = global::AVAUI.Properties.Resources.Reset_16x16;
			this.menuZusaetzeBackupRestore.Name = "menuZusaetzeBackupRestore";
			resources.ApplyResources(this.menuZusaetzeBackupRestore, "menuZusaetzeBackupRestore");
			this.menuZusaetzeBackupRestore.Click += new System.EventHandler(this.menuZusaetzeBackupRestore_Click);
			// 
			// menuDatenaustausch
			// 
			this.menuDatenaustausch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDaten,
            this.menuDatenaustauschLbDaten,
            this.menuDatenaustauschPreise,
            this.menuDatenaustauschParameterGliederungen,
            this.menuDatenaustauschRechnung});
			this.menuDatenaustausch.Name = "menuDatenaustausch";
			resources.ApplyResources(this.menuDatenaustausch, "menuDatenaustausch");
			// 
			// menuDatenaustauschLvDaten
			// 
			this.menuDatenaustauschLvDaten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDatenExport,
            this.menuDatenaustauschLvDatenImport});
			this.menuDatenaustauschLvDaten.Name = "menuDatenaustauschLvDaten";
			resources.ApplyResources(this.menuDatenaustauschLvDaten, "menuDatenaustauschLvDaten");
			// 
			// menuDatenaustauschLvDatenExport
			// 
			this.menuDatenaustauschLvDatenExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDatenExportA2063,
            this.menuDatenaustauschLvDatenExportB2063,
            this.menuDatenaustauschLvDatenExportExcel,
            this.menuDatenaustauschLvDatenExportGaeb});
			this.menuDatenaustauschLvDatenExport.Name = "menuDatenaustauschLvDatenExport";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExport, "menuDatenaustauschLvDatenExport");
			// 
			// menuDatenaustauschLvDatenExportA2063
			// 
			this.menuDatenaustauschLvDatenExportA2063.Name = "menuDatenaustauschLvDatenExportA2063";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportA2063, "menuDatenaustauschLvDatenExportA2063");
			this.menuDatenaustauschLvDatenExportA2063.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportA2063_Click);
			// 
			// menuDatenaustauschLvDatenExportB2063
			// 
			this.menuDatenaustauschLvDatenExportB2063.Name = "menuDatenaustauschLvDatenExportB2063";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportB2063, "menuDatenaustauschLvDatenExportB2063");
			this.menuDatenaustauschLvDatenExportB2063.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportB2063_Click);
			// 
			// menuDatenaustauschLvDatenExportExcel
			// 
			this.menuDatenaustauschLvDatenExportExcel.Name = "menuDatenaustauschLvDatenExportExcel";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportExcel, "menuDatenaustauschLvDatenExportExcel");
			this.menuDatenaustauschLvDatenExportExcel.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportExcel_Click);
			// 
			// menuDatenaustauschLvDatenExportGaeb
			// 
			this.menuDatenaustauschLvDatenExportGaeb.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDatenExportGaebXml32,
            this.menuDatenaustauschLvDatenExportGaeb2000,
            this.menuDatenaustauschLvDatenExportGaeb90});
			this.menuDatenaustauschLvDatenExportGaeb.Name = "menuDatenaustauschLvDatenExportGaeb";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportGaeb, "menuDatenaustauschLvDatenExportGaeb");
			// 
			// menuDatenaustauschLvDatenExportGaebXml32
			// 
			this.menuDatenaustauschLvDatenExportGaebXml32.Name = "menuDatenaustauschLvDatenExportGaebXml32";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportGaebXml32, "menuDatenaustauschLvDatenExportGaebXml32");
			this.menuDatenaustauschLvDatenExportGaebXml32.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportGaebXml32_Click);
			// 
			// menuDatenaustauschLvDatenExportGaeb2000
			// 
			this.menuDatenaustauschLvDatenExportGaeb2000.Name = "menuDatenaustauschLvDatenExportGaeb2000";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportGaeb2000, "menuDatenaustauschLvDatenExportGaeb2000");
			this.menuDatenaustauschLvDatenExportGaeb2000.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportGaeb2000_Click);
			// 
			// menuDatenaustauschLvDatenExportGaeb90
			// 
			this.menuDatenaustauschLvDatenExportGaeb90.Name = "menuDatenaustauschLvDatenExportGaeb90";
			resources.ApplyResources(this.menuDatenaustauschLvDatenExportGaeb90, "menuDatenaustauschLvDatenExportGaeb90");
			this.menuDatenaustauschLvDatenExportGaeb90.Click += new System.EventHandler(this.menuDatenaustauschLvDatenExportGaeb90_Click);
			// 
			// menuDatenaustauschLvDatenImport
			// 
			this.menuDatenaustauschLvDatenImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDatenImportA2063,
            this.menuDatenaustauschLvDatenImportB2063,
            this.menuDatenaustauschLvDatenImportSydanixExcel,
            this.menuDatenaustauschLvDatenImportExcelAllgemein,
            this.menuDatenaustauschLvDatenImportGaeb,
            this.menuDatenaustauschLvDatenImportSeparator1,
            this.menuDatenaustauschLvDatenImportAvaProjektdatei});
			this.menuDatenaustauschLvDatenImport.Name = "menuDatenaustauschLvDatenImport";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImport, "menuDatenaustauschLvDatenImport");
			// 
			// menuDatenaustauschLvDatenImportA2063
			// 
			this.menuDatenaustauschLvDatenImportA2063.Name = "menuDatenaustauschLvDatenImportA2063";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportA2063, "menuDatenaustauschLvDatenImportA2063");
			this.menuDatenaustauschLvDatenImportA2063.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportA2063_Click);
			// 
			// menuDatenaustauschLvDatenImportB2063
			// 
			this.menuDatenaustauschLvDatenImportB2063.Name = "menuDatenaustauschLvDatenImportB2063";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportB2063, "menuDatenaustauschLvDatenImportB2063");
			this.menuDatenaustauschLvDatenImportB2063.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportB2063_Click);
			// 
			// menuDatenaustauschLvDatenImportSydanixExcel
			// 
			this.menuDatenaustauschLvDatenImportSydanixExcel.Name = "menuDatenaustauschLvDatenImportSydanixExcel";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportSydanixExcel, "menuDatenaustauschLvDatenImportSydanixExcel");
			this.menuDatenaustauschLvDatenImportSydanixExcel.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportSydanixExcel_Click);
			// 
			// menuDatenaustauschLvDatenImportExcelAllgemein
			// 
			this.menuDatenaustauschLvDatenImportExcelAllgemein.Name = "menuDatenaustauschLvDatenImportExcelAllgemein";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportExcelAllgemein, "menuDatenaustauschLvDatenImportExcelAllgemein");
			this.menuDatenaustauschLvDatenImportExcelAllgemein.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportExcelAllgemein_Click);
			// 
			// menuDatenaustauschLvDatenImportGaeb
			// 
			this.menuDatenaustauschLvDatenImportGaeb.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLvDatenImportGaebXml32,
            this.menuDatenaustauschLvDatenImportGaeb2000,
            this.menuDatenaustauschLvDatenImportGaeb90});
			this.menuDatenaustauschLvDatenImportGaeb.Name = "menuDatenaustauschLvDatenImportGaeb";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportGaeb, "menuDatenaustauschLvDatenImportGaeb");
			// 
			// menuDatenaustauschLvDatenImportGaebXml32
			// 
			this.menuDatenaustauschLvDatenImportGaebXml32.Name = "menuDatenaustauschLvDatenImportGaebXml32";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportGaebXml32, "menuDatenaustauschLvDatenImportGaebXml32");
			this.menuDatenaustauschLvDatenImportGaebXml32.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportGaebXml32_Click);
			// 
			// menuDatenaustauschLvDatenImportGaeb2000
			// 
			this.menuDatenaustauschLvDatenImportGaeb2000.Name = "menuDatenaustauschLvDatenImportGaeb2000";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportGaeb2000, "menuDatenaustauschLvDatenImportGaeb2000");
			this.menuDatenaustauschLvDatenImportGaeb2000.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportGaeb2000_Click);
			// 
			// menuDatenaustauschLvDatenImportGaeb90
			// 
			this.menuDatenaustauschLvDatenImportGaeb90.Name = "menuDatenaustauschLvDatenImportGaeb90";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportGaeb90, "menuDatenaustauschLvDatenImportGaeb90");
			this.menuDatenaustauschLvDatenImportGaeb90.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportGaeb90_Click);
			// 
			// menuDatenaustauschLvDatenImportSeparator1
			// 
			this.menuDatenaustauschLvDatenImportSeparator1.Name = "menuDatenaustauschLvDatenImportSeparator1";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportSeparator1, "menuDatenaustauschLvDatenImportSeparator1");
			// 
			// menuDatenaustauschLvDatenImportAvaProjektdatei
			// 
			this.menuDatenaustauschLvDatenImportAvaProjektdatei.Name = "menuDatenaustauschLvDatenImportAvaProjektdatei";
			resources.ApplyResources(this.menuDatenaustauschLvDatenImportAvaProjektdatei, "menuDatenaustauschLvDatenImportAvaProjektdatei");
			this.menuDatenaustauschLvDatenImportAvaProjektdatei.Click += new System.EventHandler(this.menuDatenaustauschLvDatenImportAvaProjektDatei_Click);
			// 
			// menuDatenaustauschLbDaten
			// 
			this.menuDatenaustauschLbDaten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschLbDatenExportA2063,
            this.menuDatenaustauschLbDatenImport});
			this.menuDatenaustauschLbDaten.Name = "menuDatenaustauschLbDaten";
			resources.ApplyResources(this.menuDatenaustauschLbDaten, "menuDatenaustauschLbDaten");
			// 
			// menuDatenaustauschLbDatenExportA2063
			// 
			this.menuDatenaustauschLbDatenExportA2063.Name = "menuDatenaustauschLbDatenExportA2063";
			resources.ApplyResources(this.menuDatenaustauschLbDatenExportA2063, "menuDatenaustauschLbDatenExportA2063");
			this.menuDatenaustauschLbDatenExportA2063.Click += new System.EventHandler(this.menuDatenaustauschLbDatenExportA2063_Click);
			// 
			// menuDatenaustauschLbDatenImport
			// 
			this.menuDatenaustauschLbDatenImport.Name = "menuDatenaustauschLbDatenImport";
			resources.ApplyResources(this.menuDatenaustauschLbDatenImport, "menuDatenaustauschLbDatenImport");
			this.menuDatenaustauschLbDatenImport.Click += new System.EventHandler(this.menuDatenaustauschLbDatenImport_Click);
			// 
			// menuDatenaustauschPreise
			// 
			this.menuDatenaustauschPreise.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschPreiseExcelTabelleEinlesen});
			this.menuDatenaustauschPreise.Name = "menuDatenaustauschPreise";
			resources.ApplyResources(this.menuDatenaustauschPreise, "menuDatenaustauschPreise");
			// 
			// menuDatenaustauschPreiseExcelTabelleEinlesen
			// 
			this.menuDatenaustauschPreiseExcelTabelleEinlesen.Name = "menuDatenaustauschPreiseExcelTabelleEinlesen";
			resources.ApplyResources(this.menuDatenaustauschPreiseExcelTabelleEinlesen, "menuDatenaustauschPreiseExcelTabelleEinlesen");
			this.menuDatenaustauschPreiseExcelTabelleEinlesen.Click += new System.EventHandler(this.menuDatenaustauschPreiseExcelTabelleEinlesen_Click);
			// 
			// menuDatenaustauschParameterGliederungen
			// 
			this.menuDatenaustauschParameterGliederungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschParameterGliederungennImportOnbgs});
			this.menuDatenaustauschParameterGliederungen.Name = "menuDatenaustauschParameterGliederungen";
			resources.ApplyResources(this.menuDatenaustauschParameterGliederungen, "menuDatenaustauschParameterGliederungen");
			// 
			// menuDatenaustauschParameterGliederungennImportOnbgs
			// 
			this.menuDatenaustauschParameterGliederungennImportOnbgs.Name = "menuDatenaustauschParameterGliederungennImportOnbgs";
			resources.ApplyResources(this.menuDatenaustauschParameterGliederungennImportOnbgs, "menuDatenaustauschParameterGliederungennImportOnbgs");
			this.menuDatenaustauschParameterGliederungennImportOnbgs.Click += new System.EventHandler(this.menuDatenaustauschParameterGliederungenImportOnBgs_Click);
			// 
			// menuDatenaustauschRechnung
			// 
			this.menuDatenaustauschRechnung.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDatenaustauschRechnungExportieren,
            this.menuDatenaustauschRechnungEinlesen});
			this.menuDatenaustauschRechnung.Name = "menuDatenaustauschRechnung";
			resources.ApplyResources(this.menuDatenaustauschRechnung, "menuDatenaustauschRechnung");
			// 
			// menuDatenaustauschRechnungExportieren
			// 
			this.menuDatenaustauschRechnungExportieren.Name = "menuDatenaustauschRechnungExportieren";
			resources.ApplyResources(this.menuDatenaustauschRechnungExportieren, "menuDatenaustauschRechnungExportieren");
			this.menuDatenaustauschRechnungExportieren.Click += new System.EventHandler(this.menuDatenaustauschRechnungDatentraegerExportieren_Click);
			// 
			// menuDatenaustauschRechnungEinlesen
			// 
			this.menuDatenaustauschRechnungEinlesen.Name = "menuDatenaustauschRechnungEinlesen";
			resources.ApplyResources(this.menuDatenaustauschRechnungEinlesen, "menuDatenaustauschRechnungEinlesen");
			this.menuDatenaustauschRechnungEinlesen.Click += new System.EventHandler(this.menuDatenaustauschRechnungDatentraegerEinlesen_Click);
			// 
			// menuLokalisierung
			// 
			this.menuLokalisierung.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLokalisierungPositionenTranslate,
            this.menuLokalisierungHgOgTranslate,
            this.menuLokalisierungDrucktexteTranslate,
            this.menuLokalisierungSeperator1,
            this.menuLokalisierungSprachenVerwalten,
            this.menuLokalisierungWaehrungenVerwalten});
			this.menuLokalisierung.Name = "menuLokalisierung";
			resources.ApplyResources(this.menuLokalisierung, "menuLokalisierung");
			// 
			// menuLokalisierungPositionenTranslate
			// 
			this.menuLokalisierungPositionenTranslate.Name = "menuLokalisierungPositionenTranslate";
			resources.ApplyResources(this.menuLokalisierungPositionenTranslate, "menuLokalisierungPositionenTranslate");
			this.menuLokalisierungPositionenTranslate.Click += new System.EventHandler(this.menuLokalisierungPositionenTranslate_Click);
			// 
			// menuLokalisierungHgOgTranslate
			// 
			this.menuLokalisierungHgOgTranslate.Name = "menuLokalisierungHgOgTranslate";
			resources.ApplyResources(this.menuLokalisierungHgOgTranslate, "menuLokalisierungHgOgTranslate");
			this.menuLokalisierungHgOgTranslate.Click += new System.EventHandler(this.menuLokalisierungHgOgTranslate_Click);
			// 
			// menuLokalisierungDrucktexteTranslate
			// 
			this.menuLokalisierungDrucktexteTranslate.Name = "menuLokalisierungDrucktexteTranslate";
			resources.ApplyResources(this.menuLokalisierungDrucktexteTranslate, "menuLokalisierungDrucktexteTranslate");
			this.menuLokalisierungDrucktexteTranslate.Click += new System.EventHandler(this.menuLokalisierungDrucktexteTranslate_Click);
			// 
			// menuLokalisierungSeperator1
			// 
			this.menuLokalisierungSeperator1.Name = "menuLokalisierungSeperator1";
			resources.ApplyResources(this.menuLokalisierungSeperator1, "menuLokalisierungSeperator1");
			// 
			// menuLokalisierungSprachenVerwalten
			// 
			this.menuLokalisierungSprachenVerwalten.Name = "menuLokalisierungSprachenVerwalten";
			resources.ApplyResources(this.menuLokalisierungSprachenVerwalten, "menuLokalisierungSprachenVerwalten");
			this.menuLokalisierungSprachenVerwalten.Click += new System.EventHandler(this.menuLokalisierungSprachenVerwalten_Click);
			// 
			// menuLokalisierungWaehrungenVerwalten
			// 
			this.menuLokalisierungWaehrungenVerwalten.Name = "menuLokalisierungWaehrungenVerwalten";
			resources.ApplyResources(this.menuLokalisierungWaehrungenVerwalten, "menuLokalisierungWaehrungenVerwalten");
			this.menuLokalisierungWaehrungenVerwalten.Click += new System.EventHandler(this.menuLokalisierungWaehrungenVerwalten_Click);
			// 
			// menuPunktebewertung
			// 
			this.menuPunktebewertung.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPunktebewertungPunktebewertungAnzeigen,
            this.menuPunktebewertungSeperator1,
            this.menuPunktebewertungDeckblatt,
            this.menuPunktebewertungSchlusstext,
            this.menuPunktebewertungKriterienFestlegen,
            this.menuPunktebewertungSeperator2,
            this.menuPunktebewertungPunkteEingeben});
			this.menuPunktebewertung.Name = "menuPunktebewertung";
			resources.ApplyResources(this.menuPunktebewertung, "menuPunktebewertung");
			// 
			// menuPunktebewertungPunktebewertungAnzeigen
			// 
			this.menuPunktebewertungPunktebewertungAnzeigen.Checked = true;
			this.menuPunktebewertungPunktebewertungAnzeigen.CheckOnClick = true;
			this.menuPunktebewertungPunktebewertungAnzeigen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuPunktebewertungPunktebewertungAnzeigen.Name = "menuPunktebewertungPunktebewertungAnzeigen";
			resources.ApplyResources(this.menuPunktebewertungPunktebewertungAnzeigen, "menuPunktebewertungPunktebewertungAnzeigen");
			this.menuPunktebewertungPunktebewertungAnzeigen.CheckedChanged += new System.EventHandler(this.menuPunktebewertungPunktebewertungAnzeigen_CheckedChanged);
			// 
			// menuPunktebewertungSeperator1
			// 
			this.menuPunktebewertungSeperator1.Name = "menuPunktebewertungSeperator1";
			resources.ApplyResources(this.menuPunktebewertungSeperator1, "menuPunktebewertungSeperator1");
			// 
			// menuPunktebewertungDeckblatt
			// 
			this.menuPunktebewertungDeckblatt.Name = "menuPunktebewertungDeckblatt";
			resources.ApplyResources(this.menuPunktebewertungDeckblatt, "menuPunktebewertungDeckblatt");
			this.menuPunktebewertungDeckblatt.Click += new System.EventHandler(this.menuPunktebewertungDeckblatt_Click);
			// 
			// menuPunktebewertungSchlusstext
			// 
			this.menuPunktebewertungSchlusstext.Name = "menuPunktebewertungSchlusstext";
			resources.ApplyResources(this.menuPunktebewertungSchlusstext, "menuPunktebewertungSchlusstext");
			this.menuPunktebewertungSchlusstext.Click += new System.EventHandler(this.menuPunktebewertungSchlusstext_Click);
			// 
			// menuPunktebewertungKriterienFestlegen
			// 
			this.menuPunktebewertungKriterienFestlegen.Name = "menuPunktebewertungKriterienFestlegen";
			resources.ApplyResources(this.menuPunktebewertungKriterienFestlegen, "menuPunktebewertungKriterienFestlegen");
			this.menuPunktebewertungKriterienFestlegen.Click += new System.EventHandler(this.menuPunktebewertungKriterienFestlegen_Click);
			// 
			// menuPunktebewertungSeperator2
			// 
			this.menuPunktebewertungSeperator2.Name = "menuPunktebewertungSeperator2";
			resources.ApplyResources(this.menuPunktebewertungSeperator2, "menuPunktebewertungSeperator2");
			// 
			// menuPunktebewertungPunkteEingeben
			// 
			this.menuPunktebewertungPunkteEingeben.Name = "menuPunktebewertungPunkteEingeben";
			resources.ApplyResources(this.menuPunktebewertungPunkteEingeben, "menuPunktebewertungPunkteEingeben");
			this.menuPunktebewertungPunkteEingeben.Click += new System.EventHandler(this.menuPunktebewertungPunktebewertung_Click);
			// 
			// menuEinstellungen
			// 
			this.menuEinstellungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEinstellungenOgsZusammenfassen,
            this.menuEinstellungenShowVorbemerkungen,
            this.menuEinstellungenVorbemerkungskennzeichen,
            this.menuEinstellungenShowEstimatedSollmenge,
            this.menuEinstellungenNavigationsbereichAnzeigen,
            this.menuEinstellungenSeparatorVirtuelleBieter,
            this.menuEinstellungenVirtuellerMindespreisBieter,
            this.menuEinstellungenVirtuellerMittelpreisBieter,
            this.menuEinstellungenSeparator1,
            this.menuEinstellungenErweiterteEinstellungen,
            this.menuEinstellungenAmBl,
            this.menuEinstellungenRechnungsOptionen,
            this.menuEinstellungenEnterprise,
            this.menuEinstellungenServerConfigCreate});
			this.menuEinstellungen.Name = "menuEinstellungen";
			resources.ApplyResources(this.menuEinstellungen, "menuEinstellungen");
			// 
			// menuEinstellungenOgsZusammenfassen
			// 
			this.menuEinstellungenOgsZusammenfassen.Name = "menuEinstellungenOgsZusammenfassen";
			resources.ApplyResources(this.menuEinstellungenOgsZusammenfassen, "menuEinstellungenOgsZusammenfassen");
			this.menuEinstellungenOgsZusammenfassen.Click += new System.EventHandler(this.menuEinstellungenOgsZusammenfassen_Click);
			// 
			// menuEinstellungenShowVorbemerkungen
			// 
			this.menuEinstellungenShowVorbemerkungen.CheckOnClick = true;
			this.menuEinstellungenShowVorbemerkungen.Name = "menuEinstellungenShowVorbemerkungen";
			resources.ApplyResources(this.menuEinstellungenShowVorbemerkungen, "menuEinstellungenShowVorbemerkungen");
			this.menuEinstellungenShowVorbemerkungen.Click += new System.EventHandler(this.menuEinstellungenShowVorbemerkungen_Click);
			// 
			// menuEinstellungenVorbemerkungskennzeichen
			// 
			this.menuEinstellungenVorbemerkungskennzeichen.Name = "menuEinstellungenVorbemerkungskennzeichen";
			resources.ApplyResources(this.menuEinstellungenVorbemerkungskennzeichen, "menuEinstellungenVorbemerkungskennzeichen");
			this.menuEinstellungenVorbemerkungskennzeichen.Click += new System.EventHandler(this.menuEinstellungenVorbemerkungskennzeichen_Click);
			// 
			// menuEinstellungenShowEstimatedSollmenge
			// 
			this.menuEinstellungenShowEstimatedSollmenge.CheckOnClick = true;
			this.menuEinstellungenShowEstimatedSollmenge.Name = "menuEinstellungenShowEstimatedSollmenge";
			resources.ApplyResources(this.menuEinstellungenShowEstimatedSollmenge, "menuEinstellungenShowEstimatedSollmenge");
			this.menuEinstellungenShowEstimatedSollmenge.CheckStateChanged += new System.EventHandler(this.menuEinstellungenShowEstimatedSollmenge_CheckStateChanged);
			// 
			// menuEinstellungenNavigationsbereichAnzeigen
			// 
			this.menuEinstellungenNavigationsbereichAnzeigen.Name = "menuEinstellungenNavigationsbereichAnzeigen";
			resources.ApplyResources(this.menuEinstellungenNavigationsbereichAnzeigen, "menuEinstellungenNavigationsbereichAnzeigen");
			this.menuEinstellungenNavigationsbereichAnzeigen.Click += new System.EventHandler(this.menuEinstellungenNavigationsbereichAnzeigen_Click);
			// 
			// menuEinstellungenSeparatorVirtuelleBieter
			// 
			this.menuEinstellungenSeparatorVirtuelleBieter.Name = "menuEinstellungenSeparatorVirtuelleBieter";
			resources.ApplyResources(this.menuEinstellungenSeparatorVirtuelleBieter, "menuEinstellungenSeparatorVirtuelleBieter");
			// 
			// menuEinstellungenVirtuellerMindespreisBieter
			// 
			this.menuEinstellungenVirtuellerMindespreisBieter.CheckOnClick = true;
			this.menuEinstellungenVirtuellerMindespreisBieter.Name = "menuEinstellungenVirtuellerMindespreisBieter";
			resources.ApplyResources(this.menuEinstellungenVirtuellerMindespreisBieter, "menuEinstellungenVirtuellerMindespreisBieter");
			this.menuEinstellungenVirtuellerMindespreisBieter.Click += new System.EventHandler(this.menuEinstellungenVirtuellerMindespreisBieter_Click);
			// 
			// menuEinstellungenVirtuellerMittelpreisBieter
			// 
			this.menuEinstellungenVirtuellerMittelpreisBieter.CheckOnClick = true;
			this.menuEinstellungenVirtuellerMittelpreisBieter.Name = "menuEinstellungenVirtuellerMittelpreisBieter";
			resources.ApplyResources(this.menuEinstellungenVirtuellerMittelpreisBieter, "menuEinstellungenVirtuellerMittelpreisBieter");
			this.menuEinstellungenVirtuellerMittelpreisBieter.Click += new System.EventHandler(this.menuEinstellungenVirtuellerMittelpreisBieter_Click);
			// 
			// menuEinstellungenSeparator1
			// 
			this.menuEinstellungenSeparator1.Name = "menuEinstellungenSeparator1";
			resources.ApplyResources(this.menuEinstellungenSeparator1, "menuEinstellungenSeparator1");
			// 
			// menuEinstellungenErweiterteEinstellungen
			// 
			this.menuEinstellungenErweiterteEinstellungen.Name = "menuEinstellungenErweiterteEinstellungen";
			resources.ApplyResources(this.menuEinstellungenErweiterteEinstellungen, "menuEinstellungenErweiterteEinstellungen");
			this.menuEinstellungenErweiterteEinstellungen.Click += new System.EventHandler(this.menuEinstellungenErweiterteEinstellungen_Click);
			// 
			// menuEinstellungenAmBl
			// 
			this.menuEinstellungenAmBl.Name = "menuEinstellungenAmBl";
			resources.ApplyResources(this.menuEinstellungenAmBl, "menuEinstellungenAmBl");
			// 
			// menuEinstellungenRechnungsOptionen
			// 
			this.menuEinstellungenRechnungsOptionen.Name = "menuEinstellungenRechnungsOptionen";
			resources.ApplyResources(this.menuEinstellungenRechnungsOptionen, "menuEinstellungenRechnungsOptionen");
			this.menuEinstellungenRechnungsOptionen.Click += new System.EventHandler(this.menuEinstellungenRechnungsOptionen_Click);
			// 
			// menuEinstellungenEnterprise
			// 
			this.menuEinstellungenEnterprise.Name = "menuEinstellungenEnterprise";
			resources.ApplyResources(this.menuEinstellungenEnterprise, "menuEinstellungenEnterprise");
			this.menuEinstellungenEnterprise.Click += new System.EventHandler(this.menuEinstellungenEnterprise_Click);
			// 
			// menuEinstellungenServerConfigCreate
			// 
			this.menuEinstellungenServerConfigCreate.Name = "menuEinstellungenServerConfigCreate";
			resources.ApplyResources(this.menuEinstellungenServerConfigCreate, "menuEinstellungenServerConfigCreate");
			this.menuEinstellungenServerConfigCreate.Click += new System.EventHandler(this.menuEinstellungenServerConfigCreate_Click);
			// 
			// menuInfo
			// 
			this.menuInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInfoInhalt,
            this.menuInfoSeparator1,
            this.menuInfoInfo,
            this.menuInfoFernwartungStarten,
            this.menuInfoSeparator2,
            this.menuInfoNachUpdatesSuchen,
            this.menuHilfeExtrasInstallieren});
			this.menuInfo.Name = "menuInfo";
			resources.ApplyResources(this.menuInfo, "menuInfo");
			// 
			// menuInfoInhalt
			// 
			this.menuInfoInhalt.Name = "menuInfoInhalt";
			resources.ApplyResources(this.menuInfoInhalt, "menuInfoInhalt");
			this.menuInfoInhalt.Click += new System.EventHandler(this.menuInfoInhalt_Click);
			// 
			// menuInfoSeparator1
			// 
			this.menuInfoSeparator1.Name = "menuInfoSeparator1";
			resources.ApplyResources(this.menuInfoSeparator1, "menuInfoSeparator1");
			// 
			// menuInfoInfo
			// 
			this.menuInfoInfo.Name = "menuInfoInfo";
			resources.ApplyResources(this.menuInfoInfo, "menuInfoInfo");
			this.menuInfoInfo.Click += new System.EventHandler(this.menuInfoInfo_Click);
			// 
			// menuInfoFernwartungStarten
			// 
			this.menuInfoFernwartungStarten.Image = global::AVAUI.Properties.Resources.tm;
			this.menuInfoFernwartungStarten.Name = "menuInfoFernwartungStarten";
			resources.ApplyResources(this.menuInfoFernwartungStarten, "menuInfoFernwartungStarten");
			this.menuInfoFernwartungStarten.Click += new System.EventHandler(this.menuInfoFernwartungStarten_Click);
			// 
			// menuInfoSeparator2
			// 
			this.menuInfoSeparator2.Name = "menuInfoSeparator2";
			resources.ApplyResources(this.menuInfoSeparator2, "menuInfoSeparator2");
			// 
			// menuInfoNachUpdatesSuchen
			// 
			this.menuInfoNachUpdatesSuchen.Name = "menuInfoNachUpdatesSuchen";
			resources.ApplyResources(this.menuInfoNachUpdatesSuchen, "menuInfoNachUpdatesSuchen");
			this.menuInfoNachUpdatesSuchen.Click += new System.EventHandler(this.menuInfoNachUpdatesSuchen_Click);
			// 
			// menuHilfeExtrasInstallieren
			// 
			this.menuHilfeExtrasInstallieren.Name = "menuHilfeExtrasInstallieren";
			resources.ApplyResources(this.menuHilfeExtrasInstallieren, "menuHilfeExtrasInstallieren");
			this.menuHilfeExtrasInstallieren.Click += new System.EventHandler(this.menuHilfeExtrasInstallieren_Click);
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.statusLabelMain,
            this.toolStripStatusSpacer,
            this.statusLabelPreis});
			resources.ApplyResources(this.statusStripMain, "statusStripMain");
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// toolStripProgressBar
			// 
			this.toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
			this.toolStripProgressBar.Name = "toolStripProgressBar";
			// 
			// statusLabelMain
			// 
			this.statusLabelMain.ClearTimeMs = 3500;
			this.statusLabelMain.Name = "statusLabelMain";
			resources.ApplyResources(this.statusLabelMain, "statusLabelMain");
			// 
			// toolStripStatusSpacer
			// 
			this.toolStripStatusSpacer.Name = "toolStripStatusSpacer";
			resources.ApplyResources(this.toolStripStatusSpacer, "toolStripStatusSpacer");
			this.toolStripStatusSpacer.Spring = true;
			// 
			// statusLabelPreis
			// 
			this.statusLabelPreis.ClearTimeMs = 3500;
			this.statusLabelPreis.Name = "statusLabelPreis";
			resources.ApplyResources(this.statusLabelPreis, "statusLabelPreis");
			// 
			// avaErrorProvider
			// 
			this.avaErrorProvider.ContainerControl = this;
			// 
			// timerCalculation
			// 
			this.timerCalculation.Interval = 2000;
			this.timerCalculation.Tick += new System.EventHandler(this.timerCalculation_Tick);
			// 
			// timerCallMb
			// 
			this.timerCallMb.Tick += new System.EventHandler(this.timerCallMb_Tick);
			// 
			// FormMain
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripMain);
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "FormMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelActionBar.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageAusschreibung.ResumeLayout(false);
			this.tableLayoutPanelAusschreibung.ResumeLayout(false);
			this.tableLayoutPanelAusschreibung.PerformLayout();
			this.tabPageAnbotlegung.ResumeLayout(false);
			this.tableLayoutPanelAngebotslegung.ResumeLayout(false);
			this.tableLayoutPanelAngebotslegung.PerformLayout();
			this.tabPageKostenschaetzung.ResumeLayout(false);
			this.tableLayoutPanelKostenschaetzung.ResumeLayout(false);
			this.tableLayoutPanelKostenschaetzung.PerformLayout();
			this.tabPageAngebotspruefung.ResumeLayout(false);
			this.splitContainerSpiegel.Panel1.ResumeLayout(false);
			this.splitContainerSpiegel.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerSpiegel)).EndInit();
			this.splitContainerSpiegel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.transparentPictureBoxSpiegel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpiegel)).EndInit();
			this.tabPageDebug.ResumeLayout(false);
			this.tabPageDebug.PerformLayout();
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
			this.splitContainerMain.ResumeLayout(false);
			this.tableLayoutPanelNavigation.ResumeLayout(false);
			this.tableLayoutPanelNavigation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).EndInit();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
