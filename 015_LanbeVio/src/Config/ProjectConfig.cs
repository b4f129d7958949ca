/*
 * Holds one project's settings: print parameter sets for the reports, evaluation and rounding
 * settings, last-used tables and files, display flags, user variables, taxes, currency, price-part
 * mode and output locations. A new instance gets its values from InitDefaultValues, and the copy
 * constructor builds a second instance whose nested objects are rebuilt through their own copy
 * constructors. IsEqual compares every listed setting, and IsDirty uses it against a stored
 * baseline, which is either a snapshot of the current state or a fresh default config.
 * ImportProjectIniToConfig reads table names, the KG file and a grouping flag from an INI project
 * file and then lets two print parameter sets read their own values. ExportConfigToProjectIni
 * writes those names back, together with encoded print parameters, fonts, colours and price-bar
 * labels taken from the Ausschreibung print parameters.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using System;
using System.Drawing;
using System.Globalization;

namespace LanbeVio.Config
{
    /// <summary>
    /// Projektkonfiguration. Enthueltj Druckparameter, Zuordung der Preistabellen, Modul
    /// und Falags für das LV-Modul; sowie weitere Parameter für Protokoll, Fenster usw.
    /// </summary>
    [Serializable]
    public class ProjectConfig : ConfigClass
    {
        #region public data

        /// <summary>
        /// Anzeigename in der Projektanzeige.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für das Angebots-LV
        /// </summary>
        public DruckParamsPositionLvAngebot DpAngebot;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für das Ausschreibungs-LV
        /// </summary>
        public DruckParamsPositionLvAusschreibung DpAusschreibung;

        /// <summary>
        /// Gespeicherte/zuletzt verwendete Druckparameter für den Positionsspiegel
        /// </summary>
        public DruckParamsPositionSpiegel DpPosSpiegel;

        /// <summary>
        /// Gespeicherte/zuletzt verwendete Druckparameter für die Kostenschätzung
        /// </summary>
        public DruckParamsPositionLvKosten DpKostenschaetzung;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für das Auftrags-LV
        /// </summary>
        public DruckParamsPositionLvAuftrag DpAuftragsLv;

        /// <summary>
        /// Print parameters for the Bauzeitplan. DpSiGeBauzeitplan holds a separate instance of the
        /// same type, so the two can be configured independently.
        /// </summary>
        public DruckParamsBauzeitplan DpBauzeitplan;

        /// <summary>
        /// Gespeicherte/zuletzt verwendete Druckparameter für die Sonderauswertung
        /// </summary>
        public DruckParamsPositionSpiegelSonderauswertung DpSpiegelSonderauswertung;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für den Lückenvergleich
        /// </summary>
        public DruckParamsPositionLvBieterLueckenVergleich DpBieterLueckenVergleich;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für die Stammdaten
        /// </summary>
        public DruckParamsPositionStammdaten DpStammdaten;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für die Preistabelle
        /// </summary>
        public DruckParamsPositionPreistabelle DpPreistabelle;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für das LV-Protokoll
        /// </summary>
        public DruckParamsPositionLvProtokoll DpLvProtokoll;

        /// <summary>
        /// Gespeicherte/Zuletzt verwendete Druckparameter für die Punktebewertung
        /// </summary>
        public DruckParamsPositionPunkteBewertung DpPositionPunkte;

        /// <summary>
        /// The print parameter sets from here to DpSiGePruefliste follow the same pattern as those
        /// above. Each is created in InitDefaultValues, rebuilt in the copy constructor and checked
        /// in IsEqual. A new set must be added in all three places, or IsDirty will not notice
        /// changes to it.
        /// </summary>
        public DruckParamsMbProtocol DpMbProtokoll;
        public DruckParamsKalkulationK2 DpKalkulationKalkulationK2;
        public DruckParamsKalkulationK3 DpKalkulationKalkulationK3;
        public DruckParamsKalkulationK4 DpKalkulationKalkulationK4;
        public DruckParamsKalkulationK6 DpKalkulationKalkulationK6;
        public DruckParamsKalkulationK7 DpKalkulationKalkulationK7;
        public DruckParamsKalkulationAuswertung DpKalkulationAuswertung;
        /// <summary>
        /// Two distinct instances of the same type, one for Abschlagsrechnung and one for
        /// Einzelrechnung, so their settings can differ.
        /// </summary>
        public DruckParamsPositionAbrechnung DpAbreAbschlagsrechnung;
        public DruckParamsPositionAbrechnung DpAbreEinzelrechnung;
        public DruckParamsAusmassblatt DpAbreAusmassblatt;
        public DruckParamsPositionSollIst DpSollIst;
        public DruckParamsPositionKmA DpKostenmengenAuswertung;
        public DruckParamsBkiPreisumrechnung DpBkiPreisumrechnung;

        public DruckParamsBauzeitplan DpSiGeBauzeitplan;
        /// <summary>
        /// Three separate instances of one type; each is created, copied and compared on its own.
        /// </summary>
        public DruckParamsPositionSiGeMassnahmen DpSiGeMassnahmenplan;
        public DruckParamsPositionSiGeMassnahmen DpSiGeMassnahmenCommon;
        public DruckParamsPositionSiGeMassnahmen DpSiGeMassnahmenFuture;
        public DruckParamsPositionSiGePruefliste DpSiGePruefliste;

        /// <summary>
        /// Each of these settings objects is replaced by a new instance in InitDefaultValues,
        /// rebuilt through its copy constructor and compared with its own IsEqual.
        /// </summary>
        public SettingsSpiegelAuswertung Ssa;
        public SettingsMengenRounding Mro;
        public SettingsRechnungStandard Srs;

        /// <summary>
        /// Project-level header and footer. ResetAllKopfzeile and SetAllKopfzeile1 change its
        /// header lines together with those of several print parameter sets.
        /// </summary>
        public HeaderFooterInfo HeaderFooter;

        /// <summary>
        /// Price index data, rebuilt on copy and compared through its own IsEqual, like the
        /// settings objects.
        /// </summary>
        public PreisIndex PreisIndexes;

        /// <summary>
        /// Zuletzt verwendeter Validator
        /// </summary>
        public ValidatorType Validator;

        /// <summary>
        /// Name der zuletzt verwendeten Kalkulationspreistabelle
        /// </summary>
        public string LastSelectedKalkPreistabelle;

        /// <summary>
        /// Name der zuletzt verwendeten Schätzpreistabelle
        /// </summary>
        public string LastSelectedSchaetzpreistabelle;

        /// <summary>
        /// Name der zuletzt verwendeten Kostengruppenzuordnungsdatei
        /// </summary>
        public string LastSelectedKgFile;

        /// <summary>
        /// Name der Kontaktdatenbank-Datei
        /// </summary>
        public string ContactDbFile;

        /// <summary>
        /// 3D-Zeichungs-Element was selected for project
        /// </summary>
        public string Standard3DmElementDirectoryName;

        /// <summary>
        /// Zurzeit verwendete elementbezogene LV-Regelungstabelle (ohne externen Pfad),
        /// also Dateiname der Regelungstabelle unterhalb des Regelungstabellen-Verzeichnisses
        /// </summary>
        public string LastSelectedAvaRul;

        /// <summary>
        /// Starts as true in InitDefaultValues; it is copied and compared with the other flags.
        /// </summary>
        public bool AutoCalcMb;

        public bool AutoCalcKalk;

        /// <summary>
        /// Gibt an ob in der Anzeige des LV-/MB-Modules die Vorber-/Ergname-Kennzeichen gezeigt werden sollen
        /// </summary>
        public bool ShowVorbemerkungskennzeichen;

        /// <summary>
        /// Gibt an ob die Anfangs-Anzeige der Varianten/Zz-Felder versteckt sein sollen
        ///</summary>
        public bool HideVarZZControls;

        /// <summary>
        /// Gibt an ob die angezeigte voraussichtliche Menge in in der Eingabe des IST-Mengen angezeigt werden soll
        /// </summary>
        public bool ShowEstimatedSollMenge;

        /// <summary>
        /// Gibt an, ob in der LV-Eingabe die Vorbemerkungen auf der Eingabemaske angezeigt werden sollen
        /// </summary>
        public bool ShowVorbemerkungen;

        /// <summary>
        /// Gibt an, ob in der Mengenermittlung die Vorbemerkungen auf der Eingabemaske angezeigt werden sollen
        /// </summary>
        public bool ShowVorbemerkungenAbre;

        /// <summary>
        /// Schaltet 2GKF anstelle o-/u-SoU-GKF/OeBA im Kostentraeger-Dialog ein.
        /// </summary>
        public bool EnableKostentraegerAufteilung;

        /// <summary>
        /// User variables of the project. The copy constructor copies each item into a new
        /// collection, and an empty collection is the default.
        /// </summary>
        public VariableCollection UserVariables;

        /// <summary>
        /// Tax definitions. InitDefaultValues starts the collection with one default TaxItem, and
        /// InitRemainingValues adds one back if the collection is empty, so after either call it
        /// holds at least one entry.
        /// </summary>
        public TaxCollection Taxes;

        /// <summary>
        /// Id of the last chosen tax; starts at 0.
        /// </summary>
        public int LastSelectedTaxId;

        /// <summary>
        /// Currency code; starts as "EUR".
        /// </summary>
        public string Currency;

        /// <summary>
        /// Last active program module; starts as ProgramModule.None.
        /// </summary>
        public ProgramModule LastSelectedModul;
        #endregion

        #region private data

        /// <summary>
        /// INI file opened by ImportProjectIniToConfig and read by InitializeProjectVariables. The
        /// copy constructor does not copy it and IsEqual does not compare it.
        /// </summary>
        private IniFile _projectIniFile;

        /// <summary>
        /// Price-part mode. ShowPreisanteil compares a part number against its numeric value, and
        /// KeinePreisanteile hides every part.
        /// </summary>
        public PreisanteileMode Preisanteile;

        /// <summary>
        /// Names of the price parts; the copy constructor builds a new instance from the source's
        /// names.
        /// </summary>
        public PreisanteilNames PreisanteilNames;

        /// <summary>
        /// A2063 export options. The version is held as a plain string and compared as one in
        /// IsEqual.
        /// </summary>
        public bool ExportForceA2063Schema;
        public string ExportA2063Version;

        /// <summary>
        /// The flag starts false, both standard locations start at the project folder, and both
        /// custom paths start empty.
        /// </summary>
        public bool OutputPathsDefinedInProjectConfig;

        public StandardOutputPath StandardDtrOutputLocation;

        public StandardOutputPath StandardPrintOutputLocation;

        public string CustomDtrOutputPath;

        public string CustomPrintOutputPath;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <remarks>Initialisiert alle weiteren Strukturen</remarks>
        public ProjectConfig()
        {
            // The nested settings objects are created here, so they exist before any caller
            // touches them. The baseline and INI file fields stay null.
            InitDefaultValues();
        }

        /// <summary>
        /// Builds a second config from source. Nested setting objects are rebuilt through their
        /// copy constructors, while strings, enums and flags are assigned directly. source must not
        /// be null, and its UserVariables and Taxes must be set, because the code enumerates one
        /// and calls a method on the other.
        /// </summary>
        public ProjectConfig(ProjectConfig source) : base(source)
        {
            // The baseline reference is shared with the source, not copied, so the new config
            // starts out measured against the same baseline. The IsDirty setter clears this
            // reference again on the snapshot it creates.
            _originalConfig = source._originalConfig;

            this.DisplayName = source.DisplayName;
            // Each print parameter set becomes a new instance built from the source's set, so the
            // two configs never hold the same object for any of them.
            this.DpAngebot = new DruckParamsPositionLvAngebot(source.DpAngebot);
            this.DpAusschreibung = new DruckParamsPositionLvAusschreibung(source.DpAusschreibung);
            this.DpPosSpiegel = new DruckParamsPositionSpiegel(source.DpPosSpiegel);
            this.DpKostenschaetzung = new DruckParamsPositionLvKosten(source.DpKostenschaetzung);
            this.DpAuftragsLv = new DruckParamsPositionLvAuftrag(source.DpAuftragsLv);
            this.DpBauzeitplan = new DruckParamsBauzeitplan(source.DpBauzeitplan);
            this.DpSpiegelSonderauswertung = new DruckParamsPositionSpiegelSonderauswertung(source.DpSpiegelSonderauswertung);
            this.DpBieterLueckenVergleich = new DruckParamsPositionLvBieterLueckenVergleich(source.DpBieterLueckenVergleich);
            this.DpStammdaten = new DruckParamsPositionStammdaten(source.DpStammdaten);
            this.DpPreistabelle = new DruckParamsPositionPreistabelle(source.DpPreistabelle);
            this.DpLvProtokoll = new DruckParamsPositionLvProtokoll(source.DpLvProtokoll);
            this.DpPositionPunkte = new DruckParamsPositionPunkteBewertung(source.DpPositionPunkte);
            this.DpMbProtokoll = new DruckParamsMbProtocol(source.DpMbProtokoll);
            this.DpKalkulationKalkulationK2 = new DruckParamsKalkulationK2(source.DpKalkulationKalkulationK2);
            this.DpKalkulationKalkulationK3 = new DruckParamsKalkulationK3(source.DpKalkulationKalkulationK3);
            this.DpKalkulationKalkulationK4 = new DruckParamsKalkulationK4(source.DpKalkulationKalkulationK4);
            this.DpKalkulationKalkulationK6 = new DruckParamsKalkulationK6(source.DpKalkulationKalkulationK6);
            this.DpKalkulationKalkulationK7 = new DruckParamsKalkulationK7(source.DpKalkulationKalkulationK7);
            this.DpKalkulationAuswertung = new DruckParamsKalkulationAuswertung(source.DpKalkulationAuswertung);
            this.DpAbreAbschlagsrechnung = new DruckParamsPositionAbrechnung(source.DpAbreAbschlagsrechnung);
            this.DpAbreEinzelrechnung = new DruckParamsPositionAbrechnung(source.DpAbreEinzelrechnung);
            this.DpAbreAusmassblatt = new DruckParamsAusmassblatt(source.DpAbreAusmassblatt);
            this.DpSollIst = new DruckParamsPositionSollIst(source.DpSollIst);
            this.DpKostenmengenAuswertung = new DruckParamsPositionKmA(source.DpKostenmengenAuswertung);
            this.DpBkiPreisumrechnung = new DruckParamsBkiPreisumrechnung(source.DpBkiPreisumrechnung);
            this.DpSiGeBauzeitplan = new DruckParamsBauzeitplan(source.DpSiGeBauzeitplan);
            this.DpSiGeMassnahmenplan = new DruckParamsPositionSiGeMassnahmen(source.DpSiGeMassnahmenplan);
            this.DpSiGeMassnahmenCommon = new DruckParamsPositionSiGeMassnahmen(source.DpSiGeMassnahmenCommon);
            this.DpSiGeMassnahmenFuture = new DruckParamsPositionSiGeMassnahmen(source.DpSiGeMassnahmenFuture);
            this.DpSiGePruefliste = new DruckParamsPositionSiGePruefliste(source.DpSiGePruefliste);

            this.Ssa = new SettingsSpiegelAuswertung(source.Ssa);
            this.Mro = new SettingsMengenRounding(source.Mro);
            this.Srs = new SettingsRechnungStandard(source.Srs);

            this.HeaderFooter = new HeaderFooterInfo(source.HeaderFooter);

            this.PreisIndexes = new PreisIndex(source.PreisIndexes);

            // Enums, strings and flags are assigned directly. Strings are immutable in .NET, so
            // sharing them does not let one config change the other.
            this.Validator = source.Validator;

            this.LastSelectedKalkPreistabelle = source.LastSelectedKalkPreistabelle;
            this.LastSelectedSchaetzpreistabelle = source.LastSelectedSchaetzpreistabelle;

            this.LastSelectedKgFile = source.LastSelectedKgFile;
            this.ContactDbFile = source.ContactDbFile;
            this.Standard3DmElementDirectoryName = source.Standard3DmElementDirectoryName;

            this.LastSelectedAvaRul = source.LastSelectedAvaRul;

            this.AutoCalcMb = source.AutoCalcMb;
            this.AutoCalcKalk = source.AutoCalcKalk;

            this.ShowVorbemerkungskennzeichen = source.ShowVorbemerkungskennzeichen;
            this.HideVarZZControls = source.HideVarZZControls;
            this.ShowEstimatedSollMenge = source.ShowEstimatedSollMenge;
            this.ShowVorbemerkungen = source.ShowVorbemerkungen;
            this.ShowVorbemerkungenAbre = source.ShowVorbemerkungenAbre;
            this.EnableKostentraegerAufteilung = source.EnableKostentraegerAufteilung;

            // A new collection of copied items is built, so an item edited in one config leaves the
            // other unchanged.
            VariableCollection userVariables = new();
            foreach(VariableItem item in source.UserVariables)
            {
                userVariables.Add(new VariableItem(item));
            }
            this.UserVariables = userVariables;

            this.Taxes = (TaxCollection)source.Taxes.ItemCopy();
            this.LastSelectedTaxId = source.LastSelectedTaxId;

            this.Currency = source.Currency;

            this.LastSelectedModul = source.LastSelectedModul;

            this.Preisanteile = source.Preisanteile;
            this.PreisanteilNames = new PreisanteilNames(source.PreisanteilNames);

            this.ExportForceA2063Schema = source.ExportForceA2063Schema;
            this.ExportA2063Version = source.ExportA2063Version;

            this.OutputPathsDefinedInProjectConfig = source.OutputPathsDefinedInProjectConfig;
            this.StandardDtrOutputLocation = source.StandardDtrOutputLocation;
            this.StandardPrintOutputLocation = source.StandardPrintOutputLocation;
            this.CustomDtrOutputPath = source.CustomDtrOutputPath;
            this.CustomPrintOutputPath = source.CustomPrintOutputPath;
        }

        /// <summary>
        /// Initialisiert die Konfigurationswerte mit den Standardwerten
        /// </summary>
        public void InitDefaultValues()
        {
            // Assigns every setting a fresh object or literal. Calling this on an existing config
            // discards all its earlier values, including the nested print parameters.
            this.DisplayName = "";

            // Each print parameter set is replaced by a new instance built with its parameterless
            // constructor.
            this.DpAusschreibung = new DruckParamsPositionLvAusschreibung();
            this.DpAngebot = new DruckParamsPositionLvAngebot();
            this.DpPosSpiegel = new DruckParamsPositionSpiegel();
            this.DpKostenschaetzung = new DruckParamsPositionLvKosten();
            this.DpAuftragsLv = new DruckParamsPositionLvAuftrag();
            this.DpBauzeitplan = new DruckParamsBauzeitplan();
            this.DpSpiegelSonderauswertung = new DruckParamsPositionSpiegelSonderauswertung();
            this.DpBieterLueckenVergleich = new DruckParamsPositionLvBieterLueckenVergleich();
            this.DpStammdaten = new DruckParamsPositionStammdaten();
            this.DpPreistabelle = new DruckParamsPositionPreistabelle();
            this.DpLvProtokoll = new DruckParamsPositionLvProtokoll();
            this.DpPositionPunkte = new DruckParamsPositionPunkteBewertung();
            this.DpMbProtokoll = new DruckParamsMbProtocol();
            this.DpKalkulationKalkulationK2 = new DruckParamsKalkulationK2();
            this.DpKalkulationKalkulationK3 = new DruckParamsKalkulationK3();
            this.DpKalkulationKalkulationK4 = new DruckParamsKalkulationK4();
            this.DpKalkulationKalkulationK6 = new DruckParamsKalkulationK6();
            this.DpKalkulationKalkulationK7 = new DruckParamsKalkulationK7();
            this.DpKalkulationAuswertung = new DruckParamsKalkulationAuswertung();
            this.DpAbreAbschlagsrechnung = new DruckParamsPositionAbrechnung();
            this.DpAbreEinzelrechnung = new DruckParamsPositionAbrechnung();
            this.DpAbreAusmassblatt = new DruckParamsAusmassblatt();
            this.DpSollIst = new DruckParamsPositionSollIst();
            this.DpKostenmengenAuswertung = new DruckParamsPositionKmA();
            this.DpBkiPreisumrechnung = new DruckParamsBkiPreisumrechnung();
            this.DpSiGeBauzeitplan = new DruckParamsBauzeitplan();
            this.DpSiGeMassnahmenplan = new DruckParamsPositionSiGeMassnahmen();
            this.DpSiGeMassnahmenCommon = new DruckParamsPositionSiGeMassnahmen();
            this.DpSiGeMassnahmenFuture = new DruckParamsPositionSiGeMassnahmen();
            this.DpSiGePruefliste = new DruckParamsPositionSiGePruefliste();

            this.Ssa = new SettingsSpiegelAuswertung();
            this.Mro = new SettingsMengenRounding();
            this.Srs = new SettingsRechnungStandard();

            this.HeaderFooter = new HeaderFooterInfo();

            this.PreisIndexes = new PreisIndex();

            this.Validator = ValidatorType.A2063;

            this.LastSelectedKalkPreistabelle = "";
            this.LastSelectedSchaetzpreistabelle = "";

            this.LastSelectedKgFile = "";
            // The contact database defaults to the path ContactManager supplies, not to an empty
            // string.
            this.ContactDbFile = ContactManager.DefaultFilePath;
            this.Standard3DmElementDirectoryName = "";

            this.LastSelectedAvaRul = "";

            // Both automatic calculation flags start switched on.
            this.AutoCalcMb = true;
            this.AutoCalcKalk = true;

            this.ShowVorbemerkungskennzeichen = false;
            // Of the display flags, HideVarZZControls and ShowVorbemerkungen start true and the
            // rest start false.
            this.HideVarZZControls = true;
            this.ShowEstimatedSollMenge = false;
            this.ShowVorbemerkungen = true;
            this.ShowVorbemerkungenAbre = false;
            this.EnableKostentraegerAufteilung = false;

            this.UserVariables = new VariableCollection();

            // The tax list starts with one default TaxItem rather than empty. InitRemainingValues
            // restores this state for a config whose list is empty.
            this.Taxes = new TaxCollection()
            {
                new TaxItem()
            };

            this.LastSelectedTaxId = 0;

            this.Currency = "EUR";

            this.LastSelectedModul = ProgramModule.None;

            // Two price parts by default; ShowPreisanteil reads this mode.
            this.Preisanteile = PreisanteileMode.ZweiPreisanteile;
            this.PreisanteilNames = new PreisanteilNames();

            this.ExportForceA2063Schema = false;
            // The default export version is the Name of a schema version definition, so the
            // default stays in step with that definition.
            this.ExportA2063Version = LanbeVio.FileOperations.Dtr.A2063.Def.Schema.Version.E20090601.Name;

            this.OutputPathsDefinedInProjectConfig = false;
            this.StandardDtrOutputLocation = StandardOutputPath.ProjectFolder;
            this.StandardPrintOutputLocation = StandardOutputPath.ProjectFolder;
            this.CustomDtrOutputPath = "";
            this.CustomPrintOutputPath = "";
        }

        /// <summary>
        /// Set default values that are not set in lean or legacy config files
        /// </summary>
        public void InitRemainingValues()
        {
            // Version is set to 3 unconditionally, overwriting any value the loaded data carried.
            this.Version = 3;

            // Taxes must not be null here. An empty collection gets one default TaxItem, the same
            // starting state that InitDefaultValues gives.
            if (Taxes.Count == 0)
            {
                Taxes.Add(new TaxItem());
            }
        }

        /// <summary>
        /// Importiert die Projektkonfigurationsdaten aus einer AVA-Projektdatei(AVAW.INI)
        /// </summary>
        /// <param name="configPath">Pfad zur Projektdatei</param>
        /// <param name="ogUnited">OGs zusammengefasst?</param>
        /// <param name="ae">>AvaError</param>
        /// <remarks>
        /// Aufruf:
        /// Datentraeger: Zugriff auf Dateisystem
        /// </remarks>
        public void ImportProjectIniToConfig(string configPath, out bool ogUnited, AvaError ae)
        {
            // The INI file must be assigned first, because InitializeProjectVariables reads it
            // through the field rather than a parameter. The field stays assigned after the call.
            _projectIniFile = new IniFile(configPath);
            InitializeProjectVariables(out ogUnited, ae);
            // Only the Ausschreibung and Angebot print parameters read values from the INI file;
            // all other sets keep their current values.
            DpAusschreibung.ImportDruckParamsFromIni(_projectIniFile);
            DpAngebot.ImportDruckParamsFromIni(_projectIniFile);
        }

        /// <summary>
        /// Reads the values this class takes from the INI file itself and reports a KG file that
        /// cannot be loaded through ae. _projectIniFile must already be set.
        /// </summary>
        private void InitializeProjectVariables(out bool ogUnited, AvaError ae)
        {
            // Each key is read only when it is present, so a missing key leaves the field's
            // current value in place.
            if (_projectIniFile.KeyExists("PRTAB", "atext"))
            {
                LastSelectedKalkPreistabelle = _projectIniFile.Read("PRTAB", "atext");
            }

            if (_projectIniFile.KeyExists("KSTAB", "atext"))
            {
                LastSelectedSchaetzpreistabelle = _projectIniFile.Read("KSTAB", "atext");
            }

            // ogUnited is true only when the key exists and its value is exactly "1". A missing
            // key, "0", "true" or any other text gives false.
            ogUnited = false;
            if (_projectIniFile.KeyExists("OGZusammenfassung", "atext"))
            {
                ogUnited = _projectIniFile.Read("OGZusammenfassung", "atext") == "1";
            }

            if (_projectIniFile.KeyExists("KGDatei", "atext"))
            {
                // The file name is stored even if loading fails, so a later export writes it back
                // unchanged. The failure is only reported through ae, and the import continues.
                string tmpKgFile = _projectIniFile.Read("KGDatei", "atext");
                LastSelectedKgFile = tmpKgFile;
                // This is a static call on KostengruppenManager, so its effect is not tied to this
                // config instance.
                if (!KostengruppenManager.SetKostengruppenFile(tmpKgFile, ae))
                {
                    ae.OnError(
                        "Projekt-Konfiguration",
                        ErrorType.Error,
                        "Kostengruppendatei {0} konnte nicht geladen werden!",
                        new object[] { tmpKgFile });
                }
            }
        }

        /// <summary>
        /// Exportiert die Projektkonfigurationsdaten in eine AVA-Projektdatei(AVAW.INI)
        /// </summary>
        /// <param name="projectIni">Projekt-Ini-Datei</param>
        /// <param name="ogUnited">OGs zusammengefasst?</param>
        /// <param name="ae">>AvaError</param>
        /// <remarks>
        /// Aufruf:
        /// Datentraeger: Zugriff auf Dateisystem
        /// </remarks>
        public void ExportConfigToProjectIni(IniFile projectIni, bool ogUnited, AvaError ae)
        {
            // Writes the project variables first, then the encoded print parameters and fonts,
            // then the price-bar labels. All print, font and price-bar values come from
            // DpAusschreibung alone.
            UpdateProjectVariables(projectIni, ogUnited);
            UpdateFonts(projectIni, ae);
            SavePreisleiste(projectIni);
        }

        /// <summary>
        /// Writes the same four names that InitializeProjectVariables reads, so an export followed
        /// by an import restores the two table names, the KG file and the grouping flag.
        /// </summary>
        private void UpdateProjectVariables(IniFile projectIni, bool ogUnIted)
        {
            projectIni.Write("PRTAB", LastSelectedKalkPreistabelle, "atext");
            projectIni.Write("KSTAB", LastSelectedSchaetzpreistabelle, "atext");
            projectIni.Write("KGDatei", LastSelectedKgFile, "atext");

            // The flag is written as "1" or "0". On import, InitializeProjectVariables turns only
            // "1" back into true.
            projectIni.Write("OGZusammenfassung", ogUnIted ? "1" : "0", "atext");
        }

        private void UpdateFonts(IniFile projectIni, AvaError ae)
        {
            // Both print parameter entries are comma-separated integer lists built by
            // SaveLvDruckParString and SaveDruckParString.
            projectIni.Write("LVDruckPar", SaveLvDruckParString(), "atext");
            projectIni.Write("DruckPar", SaveDruckParString(), "atext");

            // Each Font entry gets a matching RGB entry. The entries are numbered Font1 to Font5,
            // plus Font8 for Kommentar. The name string passed to SaveFont appears only in the
            // error text it produces when a font is missing.
            projectIni.Write("Font1", SaveFont((Font)DpAusschreibung.FStandard.Font, ae, "Standard"), "atext");
            projectIni.Write("Font1RGB", SaveColor(DpAusschreibung.FStandard.Color), "atext");

            projectIni.Write("Font2", SaveFont((Font)DpAusschreibung.FPositionsnummer.Font, ae, "Positionsnummer"), "atext");
            projectIni.Write("Font2RGB", SaveColor(DpAusschreibung.FPositionsnummer.Color), "atext");

            projectIni.Write("Font3", SaveFont((Font)DpAusschreibung.FStichwort.Font, ae, "Stichwort"), "atext");
            projectIni.Write("Font3RGB", SaveColor(DpAusschreibung.FStichwort.Color), "atext");

            projectIni.Write("Font4", SaveFont((Font)DpAusschreibung.FLangtext.Font, ae, "Langtext"), "atext");
            projectIni.Write("Font4RGB", SaveColor(DpAusschreibung.FLangtext.Color), "atext");

            projectIni.Write("Font8", SaveFont((Font)DpAusschreibung.FKommentar.Font, ae, "Kommentar"), "atext");
            projectIni.Write("Font8RGB", SaveColor(DpAusschreibung.FKommentar.Color), "atext");

            projectIni.Write("Font5", SaveFont((Font)DpAusschreibung.FPreisleiste.Font, ae, "Preisleiste"), "atext");
            projectIni.Write("Font5RGB", SaveColor(DpAusschreibung.FPreisleiste.Color), "atext");
        }

        private string SaveLvDruckParString()
        {
            // The array starts with every slot at 0, so a slot never assigned, such as 11, is
            // written as 0. Convert.ToInt32 turns each boolean into 1 or 0.
            int[] lvDruckPar = new int[37];
            // Slot 0 is always 1.
            lvDruckPar[0] = 1;

            // A numbering mode that matches none of the branches keeps slot 1 at 0, the same value
            // as NoNumber.
            if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.NoNumber)
            {
                lvDruckPar[1] = 0;
            }
            else if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
            {
                lvDruckPar[1] = 1;
            }
            else if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.ForNummer)
            {
                lvDruckPar[1] = 2;
            }

            // Slots 2, 15 and 19 are set together for each long-text mode. For OnlyZPos the values
            // are 1,1,0, for FullLangtext 1,0,0 and for NoLangtext 0,0,0. An unmatched mode
            // leaves all three at 0.
            if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.OnlyZPos)
            {
                lvDruckPar[2] = 1;
                lvDruckPar[15] = 1;
                lvDruckPar[19] = 0;
            }
            else if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.FullLangtext)
            {
                lvDruckPar[2] = 1;
                lvDruckPar[15] = 0;
                lvDruckPar[19] = 0;
            }
            else if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.NoLangtext)
            {
                lvDruckPar[2] = 0;
                lvDruckPar[15] = 0;
                lvDruckPar[19] = 0;
            }

            lvDruckPar[3] = Convert.ToInt32(DpAusschreibung.PrintMenge);
            lvDruckPar[4] = Convert.ToInt32(DpAusschreibung.PrintPreisleiste);
            lvDruckPar[5] = Convert.ToInt32(DpAusschreibung.PrintUebertrag);
            lvDruckPar[6] = Convert.ToInt32(DpAusschreibung.PrintUlgSumme);
            lvDruckPar[7] = Convert.ToInt32(DpAusschreibung.SettingsEndZus.PrintEndNachlass);
            lvDruckPar[8] = Convert.ToInt32(DpAusschreibung.PrintToc);
            lvDruckPar[9] = Convert.ToInt32(DpAusschreibung.PrintDeckblatt);

            // If PrintModeOg is not listed here, slot 10 stays 0, the same as OgGetrennt.
            if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgGetrennt)
            {
                lvDruckPar[10] = 0;
            }
            else if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgZusammengefasst)
            {
                lvDruckPar[10] = 1;
            }
            else if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
            {
                lvDruckPar[10] = 2;
            }

            lvDruckPar[12] = Convert.ToInt32(DpAusschreibung.PrintSpaltenueberschrift);
            lvDruckPar[13] = Convert.ToInt32(DpAusschreibung.PrintLueckentexte);
            lvDruckPar[14] = Convert.ToInt32(DpAusschreibung.PrintLgSumme);
            // Slots 16, 17, 22, 27, 32 and 33 are written as fixed zeros whatever the settings
            // are.
            lvDruckPar[16] = 0;
            lvDruckPar[17] = 0;

            // As with the numbering mode, a break mode that matches none of the branches leaves
            // slot 18 at 0.
            if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.None)
            {
                lvDruckPar[18] = 0;
            }
            else if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.WholePosition)
            {
                lvDruckPar[18] = 1;
            }
            else if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.OnlyPreisleisten)
            {
                lvDruckPar[18] = 2;
            }

            lvDruckPar[20] = Convert.ToInt32(DpAusschreibung.PrintHgInNumber);
            lvDruckPar[21] = Convert.ToInt32(DpAusschreibung.PrintOgInNumber);
            lvDruckPar[22] = 0;
            lvDruckPar[23] = Convert.ToInt32(DpAusschreibung.SettingsEndZus.PrintEndSumme);
            // Slots 24 to 26 take the HG, OG and LG page-break flags, in that order.
            lvDruckPar[24] = Convert.ToInt32(DpAusschreibung.PageBreakHg);
            lvDruckPar[25] = Convert.ToInt32(DpAusschreibung.PageBreakOg);
            lvDruckPar[26] = Convert.ToInt32(DpAusschreibung.PageBreakLg);
            lvDruckPar[27] = 0;
            lvDruckPar[28] = Convert.ToInt32(DpAusschreibung.PrintLbVertragsbestimmungen);
            lvDruckPar[29] = Convert.ToInt32(DpAusschreibung.PrintAngebotsbestimmungen);
            lvDruckPar[30] = Convert.ToInt32(DpAusschreibung.PrintSummenvarianten);
            // Slot 31 reads the same PageBreakLg flag as slot 26, and slots 34 and 35 both read
            // PrintKommentar, so each pair always carries equal values.
            lvDruckPar[31] = Convert.ToInt32(DpAusschreibung.PageBreakLg);
            lvDruckPar[32] = 0;
            lvDruckPar[33] = 0;
            lvDruckPar[34] = Convert.ToInt32(DpAusschreibung.PrintKommentar);
            lvDruckPar[35] = Convert.ToInt32(DpAusschreibung.PrintKommentar);
            lvDruckPar[36] = Convert.ToInt32(DpAusschreibung.PrintDateContent);

            // Example: numbering NoNumber, long text FullLangtext and all flags false give a
            // string that begins "1,0,1,0," and has 37 values.
            string[] lvDruckParAsString = Array.ConvertAll(lvDruckPar, Convert.ToString);
            return string.Join(",", lvDruckParAsString);
        }

        private string SaveDruckParString()
        {
            // Builds 16 comma-separated integers from the Ausschreibung layout settings. Slots 9
            // to 11 are never assigned and stay 0, and slots 5 to 8, 12, 14 and 15 are fixed
            // constants.
            int[] druckPar = new int[16];
            druckPar[0] = Convert.ToInt32(DpAusschreibung.StichwortCapitalized);
            druckPar[1] = Convert.ToInt32(DpAusschreibung.LangtextJustified);

            // Without a custom indent the slot gets -10. With one, the indent in centimetres is
            // stored in tenths and rounded: 1.25 cm gives Math.Round(12.5) = 12 under the default
            // round-half-to-even rule, and 1.26 cm gives 13.
            if (!DpAusschreibung.CustomIndentLeft)
            {
                druckPar[2] = -10;
            }
            else
            {
                druckPar[2] = (int)Math.Round(DpAusschreibung.IndentLeftCm * 10);
            }

            if (!DpAusschreibung.CustomIndentRight)
            {
                druckPar[3] = -10;
            }
            else
            {
                druckPar[3] = (int)Math.Round(DpAusschreibung.IndentRightCm * 10);
            }

            // Startseite is copied as it is, with no range check.
            druckPar[4] = DpAusschreibung.Startseite;

            druckPar[5] = 10;
            druckPar[6] = 1;
            druckPar[7] = 0;
            druckPar[8] = 0;

            druckPar[12] = 0;

            // The slot is 1 only when the marker is exactly "Z"; any other text, a lowercase z
            // included, gives 0.
            druckPar[13] = Convert.ToInt32(DpAusschreibung.ZusatzpositionsKennzeichen == "Z");

            druckPar[14] = 0;
            druckPar[15] = 0;

            string[] druckParAsString = Array.ConvertAll(druckPar, Convert.ToString);
            return string.Join(",", druckParAsString);
        }

        private static string SaveFont(Font f, AvaError ae, string fontName)
        {
            // A null font is replaced by Arial 10 pt and reported through ae, so the export goes
            // on with this fallback instead of failing.
            if (f == null)
            {
                f = new Font("Arial", 10);
                ae.OnError("Projekt-Konfiguration", ErrorType.Error, "Kann Schriftyp " + fontName + " nicht auflösen, Standardwert mit Arial 10pt gesetzt!");
            }

            string[] fontString = new string[7];
            // The first value is the point size times -1.33, rounded; the second is the rounded
            // point size. A 10 pt font gives -13 and 10, and a 12 pt font gives -16 and 12.
            // InvariantCulture keeps the digits and minus sign independent of the user's locale.
            fontString[0] = (Math.Round(f.SizeInPoints * -1.33)).ToString(CultureInfo.InvariantCulture);
            fontString[1] = Math.Round(f.SizeInPoints).ToString(CultureInfo.InvariantCulture);

            // Bold is written as 700 and regular as 400; below, italic is written as 255 and
            // upright as 0.
            if (f.Bold)
            {
                fontString[2] = "700";
            }
            else
            {
                fontString[2] = "400";
            }

            if (f.Italic)
            {
                fontString[3] = "255";
            }
            else
            {
                fontString[3] = "0";
            }

            // Underline and strikeout become 1 or 0, and the family name closes the list, so a
            // bold 10 pt Arial gives "-13,10,700,0,0,0,Arial".
            fontString[4] = Convert.ToInt32(f.Underline).ToString();
            fontString[5] = Convert.ToInt32(f.Strikeout).ToString();
            fontString[6] = f.FontFamily.Name;

            return string.Join(",", fontString);
        }

        private static string SaveColor(Color c)
        {
            // The colour is written as its signed 32-bit ARGB value in decimal, so opaque black
            // gives -16777216.
            return c.ToArgb().ToString();
        }

        /// <summary>
        /// Writes the price-part markers and price-bar labels of the Ausschreibung print parameters
        /// as plain strings.
        /// </summary>
        private void SavePreisleiste(IniFile projectIni)
        {
            projectIni.Write("P1", DpAusschreibung.Preisanteil1Kennzeichen, "atext");
            projectIni.Write("P2", DpAusschreibung.Preisanteil2Kennzeichen, "atext");
            projectIni.Write("P3", DpAusschreibung.Preisanteil3Kennzeichen, "atext");
            // EP and PP are both written from PositionspreisKennzeichen, while each Leiste entry
            // below has its own source.
            projectIni.Write("EP", DpAusschreibung.PositionspreisKennzeichen, "atext");
            projectIni.Write("PP", DpAusschreibung.PositionspreisKennzeichen, "atext");
            projectIni.Write("P1L", DpAusschreibung.Preisanteil1Leiste, "atext");
            projectIni.Write("P2L", DpAusschreibung.Preisanteil2Leiste, "atext");
            projectIni.Write("P3L", DpAusschreibung.Preisanteil3Leiste, "atext");
            projectIni.Write("EPL", DpAusschreibung.EinheitspreisLeiste, "atext");
            projectIni.Write("PPL", DpAusschreibung.PositionspreisLeiste, "atext");
            projectIni.Write("WPL", DpAusschreibung.WahlpospreisLeiste, "atext");
            // The price-bar kind is written as the underlying integer of its enum, so reordering
            // that enum changes what gets stored.
            projectIni.Write("PLArt", ((int)DpAusschreibung.PrintPreisleistenArt).ToString(), "atext");
        }

        /// <summary>
        /// Compares each listed setting, nested ones through their own IsEqual, and stops at the
        /// first difference; ppc must not be null. The baseline and the INI file reference are not
        /// compared, so IsDirty is not affected by them.
        /// </summary>
        public bool IsEqual(ProjectConfig ppc)
        {
            return DisplayName == ppc.DisplayName
                && DpAngebot.IsEqual(ppc.DpAngebot)
                && DpAusschreibung.IsEqual(ppc.DpAusschreibung)
                && DpPosSpiegel.IsEqual(ppc.DpPosSpiegel)
                && DpKostenschaetzung.IsEqual(ppc.DpKostenschaetzung)
                && DpAuftragsLv.IsEqual(ppc.DpAuftragsLv)
                && DpBauzeitplan.IsEqual(ppc.DpBauzeitplan)
                && DpSpiegelSonderauswertung.IsEqual(ppc.DpSpiegelSonderauswertung)
                && DpBieterLueckenVergleich.IsEqual(ppc.DpBieterLueckenVergleich)
                && DpStammdaten.IsEqual(ppc.DpStammdaten)
                && DpPreistabelle.IsEqual(ppc.DpPreistabelle)
                && DpLvProtokoll.IsEqual(ppc.DpLvProtokoll)
                && DpPositionPunkte.IsEqual(ppc.DpPositionPunkte)
                && DpMbProtokoll.IsEqual(ppc.DpMbProtokoll)
                && DpKalkulationKalkulationK2.IsEqual(ppc.DpKalkulationKalkulationK2)
                && DpKalkulationKalkulationK3.IsEqual(ppc.DpKalkulationKalkulationK3)
                && DpKalkulationKalkulationK4.IsEqual(ppc.DpKalkulationKalkulationK4)
                && DpKalkulationKalkulationK6.IsEqual(ppc.DpKalkulationKalkulationK6)
                && DpKalkulationKalkulationK7.IsEqual(ppc.DpKalkulationKalkulationK7)
                && DpKalkulationAuswertung.IsEqual(ppc.DpKalkulationAuswertung)
                && DpAbreAbschlagsrechnung.IsEqual(ppc.DpAbreAbschlagsrechnung)
                && DpAbreEinzelrechnung.IsEqual(ppc.DpAbreEinzelrechnung)
                && DpAbreAusmassblatt.IsEqual(ppc.DpAbreAusmassblatt)
                && DpSollIst.IsEqual(ppc.DpSollIst)
                && DpKostenmengenAuswertung.IsEqual(ppc.DpKostenmengenAuswertung)
                && DpBkiPreisumrechnung.IsEqual(ppc.DpBkiPreisumrechnung)
                && DpSiGeBauzeitplan.IsEqual(ppc.DpSiGeBauzeitplan)
                && DpSiGeMassnahmenplan.IsEqual(ppc.DpSiGeMassnahmenplan)
                && DpSiGeMassnahmenCommon.IsEqual(ppc.DpSiGeMassnahmenCommon)
                && DpSiGeMassnahmenFuture.IsEqual(ppc.DpSiGeMassnahmenFuture)
                && DpSiGePruefliste.IsEqual(ppc.DpSiGePruefliste)
                && Ssa.IsEqual(ppc.Ssa)
                && Mro.IsEqual(ppc.Mro)
                && Srs.IsEqual(ppc.Srs)
                && HeaderFooter.IsEqual(ppc.HeaderFooter)
                && PreisIndexes.IsEqual(ppc.PreisIndexes)
                && Validator == ppc.Validator
                && LastSelectedKalkPreistabelle == ppc.LastSelectedKalkPreistabelle
                && LastSelectedSchaetzpreistabelle == ppc.LastSelectedSchaetzpreistabelle
                && LastSelectedKgFile == ppc.LastSelectedKgFile
                && ContactDbFile == ppc.ContactDbFile
                && Standard3DmElementDirectoryName == ppc.Standard3DmElementDirectoryName
                && LastSelectedAvaRul == ppc.LastSelectedAvaRul
                && AutoCalcMb == ppc.AutoCalcMb
                && AutoCalcKalk == ppc.AutoCalcKalk
                && ShowVorbemerkungskennzeichen == ppc.ShowVorbemerkungskennzeichen
                && HideVarZZControls == ppc.HideVarZZControls
                && ShowEstimatedSollMenge == ppc.ShowEstimatedSollMenge
                && ShowVorbemerkungen == ppc.ShowVorbemerkungen
                && ShowVorbemerkungenAbre == ppc.ShowVorbemerkungenAbre
                && EnableKostentraegerAufteilung == ppc.EnableKostentraegerAufteilung
                && UserVariables.IsEqual(ppc.UserVariables)
                && Taxes.IsEqual(ppc.Taxes)
                && LastSelectedTaxId == ppc.LastSelectedTaxId
                && Currency == ppc.Currency
                && LastSelectedModul == ppc.LastSelectedModul
                && Preisanteile == ppc.Preisanteile
                && PreisanteilNames.IsEqual(ppc.PreisanteilNames)
                && ExportForceA2063Schema == ppc.ExportForceA2063Schema
                && ExportA2063Version == ppc.ExportA2063Version
                && OutputPathsDefinedInProjectConfig == ppc.OutputPathsDefinedInProjectConfig
                && StandardDtrOutputLocation == ppc.StandardDtrOutputLocation
                && StandardPrintOutputLocation == ppc.StandardPrintOutputLocation
                && CustomDtrOutputPath == ppc.CustomDtrOutputPath
                && CustomPrintOutputPath == ppc.CustomPrintOutputPath
                ;
        }

        /// <summary>
        /// Baseline for IsDirty. Null means no baseline has been set, and IsDirty then reports
        /// false.
        /// </summary>
        private ProjectConfig _originalConfig;

        public bool IsDirty
        {
            get
            {
                // With no baseline the config is not dirty; otherwise any difference IsEqual finds
                // makes it dirty.
                return _originalConfig != null && !_originalConfig.IsEqual(this);
            }
            set
            {
                // Setting true makes a fresh default config the baseline, so this config counts as
                // dirty unless it equals the defaults. Setting false snapshots the current state,
                // so it counts as clean until a field changes.
                _originalConfig = value ? new ProjectConfig() : new ProjectConfig(this);
                // The copy constructor copied this config's old baseline into the snapshot.
                // Clearing it stops baselines from chaining and keeping older configs reachable.
                _originalConfig._originalConfig = null;
            }
        }

        /// <summary>
        /// Decides whether price part nr should be shown, given the caller's wish and the project's
        /// price-part mode.
        /// </summary>
        public bool ShowPreisanteil(bool shouldShow, int nr)
        {
            // Returns false when the caller does not want the part shown or the mode has no price
            // parts. Otherwise nr passes when it does not exceed the mode's numeric value, so
            // parts 1 up to that value show, higher numbers do not, and an nr of 0 or below also
            // passes.
            if (shouldShow == false || Preisanteile == PreisanteileMode.KeinePreisanteile) return false;
            return nr <= (int)Preisanteile;
        }

        public void ResetAllKopfzeile()
        {
            // Clears both header lines in the project header and in seven print parameter sets.
            // The header data of the other sets is left as it is.
            this.HeaderFooter.Kopfzeile1 = "";
            this.HeaderFooter.Kopfzeile2 = "";

            this.DpAusschreibung.HeaderFooter.Kopfzeile1 = "";
            this.DpAusschreibung.HeaderFooter.Kopfzeile2 = "";

            this.DpAngebot.HeaderFooter.Kopfzeile1 = "";
            this.DpAngebot.HeaderFooter.Kopfzeile2 = "";

            this.DpAuftragsLv.HeaderFooter.Kopfzeile1 = "";
            this.DpAuftragsLv.HeaderFooter.Kopfzeile2 = "";

            this.DpPosSpiegel.HeaderFooter.Kopfzeile1 = "";
            this.DpPosSpiegel.HeaderFooter.Kopfzeile2 = "";

            this.DpKostenschaetzung.HeaderFooter.Kopfzeile1 = "";
            this.DpKostenschaetzung.HeaderFooter.Kopfzeile2 = "";

            this.DpSpiegelSonderauswertung.HeaderFooter.Kopfzeile1 = "";
            this.DpSpiegelSonderauswertung.HeaderFooter.Kopfzeile2 = "";

            this.DpKostenmengenAuswertung.HeaderFooter.Kopfzeile1 = "";
            this.DpKostenmengenAuswertung.HeaderFooter.Kopfzeile2 = "";
        }

        public void SetAllKopfzeile1(string kopf1)
        {
            this.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpAusschreibung.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpAngebot.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpAuftragsLv.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpPosSpiegel.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpKostenschaetzung.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpSpiegelSonderauswertung.HeaderFooter.Kopfzeile1 = kopf1;

            this.DpKostenmengenAuswertung.HeaderFooter.Kopfzeile1 = kopf1;
        }
    }
}
