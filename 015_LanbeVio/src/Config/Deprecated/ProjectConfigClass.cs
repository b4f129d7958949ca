/*
 * Holds a project's print, display and price settings in one serializable object. It also moves
 * them to and from a project INI file. The constructor fills every setting with defaults, and
 * InitializeRemainingValues then upgrades older data by CfgRev, ending at revision 6.
 * ImportProjectIniToConfig reads a few keys, the Ausschreibung print parameters and the Angebot
 * print parameters from an INI file. ExportConfigToProjectIni writes project variables, print
 * flags, fonts, colors and price-bar settings, all with "atext" as the last argument.
 * ToAvaProjectConfig and ToProgramConfig hand the values on to the newer config types, mostly by
 * sharing references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;

namespace LanbeVio.Config.Deprecated;

/// <summary>
/// Marked serializable and carrying an XmlAttribute on CfgRev, so it is meant for XML
/// serialization. XmlSerializer calls the parameterless constructor first, so every field starts
/// with the defaults below and is then overwritten by whatever the stored data contains.
/// </summary>
[Serializable]
public class ProjectConfigClass : ConfigClass
{
    public const string FileExtension = ".cfg";
    /// <summary>
    /// Set only by ImportProjectIniToConfig and read by InitializeProjectVariables, so those
    /// private reads depend on an import having opened the file first.
    /// </summary>
    private IniFile _projectInfFile;
    /// <summary>
    /// Revision of the stored settings, written as an XML attribute. The constructor does not set
    /// it, so data without the attribute loads as 0 and gets every upgrade step in
    /// InitializeRemainingValues.
    /// </summary>
    [XmlAttribute] public int CfgRev { get; set; }

    /// <summary>
    /// Print parameter sets, one per printout. The constructor creates each of them except none, so
    /// they are non-null after construction unless loaded data replaces them with null.
    /// </summary>
    public DruckParamsPositionLvAngebot DpAngebot;

    public DruckParamsPositionLvAusschreibung DpAusschreibung;
    public DruckParamsPositionSpiegel DpPosSpiegel;
    public DruckParamsPositionLvKosten DpKostenschaetzung;
    public DruckParamsPositionLvAuftrag DpAuftragslv;
    public DruckParamsBauzeitplan DpBauzeitplan;
    public DruckParamsPositionSpiegelSonderauswertung DpSpiegelSonderauswertung;
    public DruckParamsPositionLvBieterLueckenVergleich DpBieterLueckenVergleich;
    public DruckParamsPositionStammdaten DpStammdaten;
    public DruckParamsPositionPreistabelle DpPreistabelle;
    public DruckParamsPositionLvProtokoll DpLvProtokoll;

    public SettingsSpiegelAuswertung Ssa;
    public SettingsMengenRounding Mro;

    public string DisplayName;

    /// <summary>
    /// Main-view column visibility, one ColumnShown per column, keyed by ProgramModule. Each holds
    /// a default plus the modules for which the opposite applies.
    /// </summary>
    public ColumnShown<ProgramModule> FMainShowPosition;
    public ColumnShown<ProgramModule> FMainShowPositionsindex;
    public ColumnShown<ProgramModule> FMainShowTextindex;
    public ColumnShown<ProgramModule> FMainShowRefElements;
    public ColumnShown<ProgramModule> FMainShowTyp;
    public ColumnShown<ProgramModule> FMainShowHerkunft;
    public ColumnShown<ProgramModule> FMainShowPositionsart;
    public ColumnShown<ProgramModule> FMainShowStichwort;
    public ColumnShown<ProgramModule> FMainShowAltPosOnOff;
    public ColumnShown<ProgramModule> FMainShowMenge;
    public ColumnShown<ProgramModule> FMainShowEinheit;
    public ColumnShown<ProgramModule> FMainShowZzVar;
    public ColumnShown<ProgramModule> FMainShowLuecken;
    public ColumnShown<ProgramModule> FMainShowWesentliche;
    public ColumnShown<ProgramModule> FMainShowGarantie;
    public ColumnShown<ProgramModule> FMainShowRegie;
    public ColumnShown<ProgramModule> FMainShowKostengruppe;
    public ColumnShown<ProgramModule> FMainShowLeistungsteil;
    public ColumnShown<ProgramModule> FMainShowPreisanteile;
    public ColumnShown<ProgramModule> FMainShowEinheitspreis;
    public ColumnShown<ProgramModule> FMainShowPositionspreis;
    public ColumnShown<ProgramModule> FMainShowKosTyp;
    public ColumnShown<ProgramModule> FMainShowPreisanteileKs;
    public ColumnShown<ProgramModule> FMainShowMinPreis;
    public ColumnShown<ProgramModule> FMainShowMittelpreis;
    public ColumnShown<ProgramModule> FMainShowPreisStreuung;
    public ColumnShown<ProgramModule> FMainShowPositionspreisKs;
    public ColumnShown<ProgramModule> FMainShowTax;

    /// <summary>
    /// Same scheme as the main-view columns, but keyed by LbBrowserMode for the browser view.
    /// </summary>
    public ColumnShown<LbBrowserMode> FLbBrowserShowEinheitspreis;
    public ColumnShown<LbBrowserMode> FLbBrowserShowMinPreis;
    public ColumnShown<LbBrowserMode> FLbBrowserShowMittelpreis;
    public ColumnShown<LbBrowserMode> FLbBrowserShowPreisanteile;
    public ColumnShown<LbBrowserMode> FLbBrowserShowPreisanteileKs;
    public ColumnShown<LbBrowserMode> FLbBrowserShowPreise;
    public ColumnShown<LbBrowserMode> FLbBrowserShowPreisIndexes;
    public ColumnShown<LbBrowserMode> FLbBrowserShowPreisstreuung;
    public ColumnShown<LbBrowserMode> FLbBrowserShowHistoryButton;

    public HeaderFooterInfo HeaderFooter;
    public string LastSelectedKalkPreistabelle;
    public string LastSelectedSchaetzpreistabelle;
    public LbBrowserState LbElementPosBrowserState;
    public LbBrowserState LbStandardBrowserState;
    public LbBrowserState LbTemplateBrowserState;
    public LbBrowserState LbTranslationBrowserState;

    public DevXEditorSettings LangtextEditorSettings;
    public decimal[] PreisanteilSplit; // stores the value in %/100, i.e. values from 0-1
    public PreisIndex PreisIndexes;
    public bool UseBruttoPreisKosten;
    public bool SaveProjectsInOldFormat;
    public bool UsesLocalPrices;

    public ValidatorType Validator;
    public string LastSelectedKgfile;
    public bool MbSortOrderPosNr;
    public string CustomDtrOutputPath;
    public string CustomPrintOutputPath;

    #region InitializeConfig

    /// <summary>
    /// Builds a fully defaulted instance. Callers that load older data still need
    /// InitializeRemainingValues to apply the revision upgrades.
    /// </summary>
    public ProjectConfigClass()
    {
        InitializeDefaultValuesProjectConfig();
    }

    /// <summary>
    /// Upgrades settings loaded from an older revision, step by step. For example, CfgRev 2 passes
    /// all three checks: it sets the four Spiegel flags and resets all column visibility. CfgRev 5
    /// only resets the columns. Either way it ends at 6, so a second call changes nothing.
    /// </summary>
    public void InitializeRemainingValues()
    {
        // Revisions before 3 get the overview graphic switched on and unused positions switched
        // off, whatever was loaded.
        if (CfgRev < 3)
        {
            DpPosSpiegel.PrintOverviewGraphic = true;
            DpPosSpiegel.PrintUnusedPositions = false;
        }

        // Revisions before 5 get positions printed and the only-Wesentliche filter switched off.
        if (CfgRev < 5)
        {
            DpPosSpiegel.PrintPositionen = true;
            DpPosSpiegel.PrintOnlyWesentliche = false;
        }

        // Before revision 6, any stored column visibility is discarded and replaced by the
        // defaults, including values the user had changed.
        if (CfgRev < 6) InitDefaultColumnVisibility();

        // Stamps the current revision so the blocks above do not run again on the next load.
        CfgRev = 6;
    }

    /// <summary>
    /// Resets every setting to its default value, which makes it usable both from the constructor
    /// and to reset an existing instance. LbElementPosBrowserState, Validator-unrelated paths and
    /// the print parameter objects are all replaced, so references held elsewhere to the old
    /// objects no longer track this instance.
    /// </summary>
    public void InitializeDefaultValuesProjectConfig()
    {
        DisplayName = "";

        DpAusschreibung = new DruckParamsPositionLvAusschreibung();
        DpAngebot = new DruckParamsPositionLvAngebot();
        DpPosSpiegel = new DruckParamsPositionSpiegel();
        DpKostenschaetzung = new DruckParamsPositionLvKosten();
        DpAuftragslv = new DruckParamsPositionLvAuftrag();
        DpBauzeitplan = new DruckParamsBauzeitplan();
        DpSpiegelSonderauswertung = new DruckParamsPositionSpiegelSonderauswertung();
        DpBieterLueckenVergleich = new DruckParamsPositionLvBieterLueckenVergleich();
        DpStammdaten = new DruckParamsPositionStammdaten();
        DpPreistabelle = new DruckParamsPositionPreistabelle();
        DpLvProtokoll = new DruckParamsPositionLvProtokoll();

        Ssa = new SettingsSpiegelAuswertung();
        Mro = new SettingsMengenRounding();

        LbStandardBrowserState = new LbBrowserState();
        LbTemplateBrowserState = new LbBrowserState();
        LbTranslationBrowserState = new LbBrowserState();

        SaveProjectsInOldFormat = false;

        // Default validator type for new configurations.
        Validator = ValidatorType.A2063;

        // Fills all FMainShow and FLbBrowserShow fields, the same routine the revision upgrade
        // uses.
        InitDefaultColumnVisibility();

        LastSelectedSchaetzpreistabelle = "";

        PreisIndexes = new PreisIndex();

        UseBruttoPreisKosten = false;
        HeaderFooter = new HeaderFooterInfo();
        LangtextEditorSettings = new DevXEditorSettings();

        // Six price shares. The default puts the whole price into the first share, giving 1, 0, 0,
        // 0, 0, 0, which is 100 percent and then nothing.
        PreisanteilSplit = new decimal[6];
        PreisanteilSplit[0] = 1;
        for (var i = 1; i < PreisanteilSplit.Length; i++) PreisanteilSplit[i] = 0;

        LastSelectedKalkPreistabelle = "";
        // Defaults to true. An imported AnbotsPreiseLokal key can turn this off.
        UsesLocalPrices = true;

        LastSelectedKgfile = "";
        MbSortOrderPosNr = false;
        CustomDtrOutputPath = "";
        CustomPrintOutputPath = "";
    }

    /// <summary>
    /// Creates fresh column visibility objects, replacing any existing ones. The resulting
    /// visibility follows IsShown. For example, Positionsindex has Default false and NotDefault
    /// [Debug], so the column is shown only in Debug.
    /// </summary>
    private void InitDefaultColumnVisibility()
    {
        // No exceptions are listed, so the position column is shown in every module.
        FMainShowPosition = new ColumnShown<ProgramModule> { Default = true };

        // This pattern repeats for the debug-only columns: hidden by default and inverted only for
        // Debug.
        FMainShowPositionsindex = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowTextindex = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowRefElements = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowTyp = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowHerkunft = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        // Inverse case: Default true with Debug as the exception, so Positionsart is shown
        // everywhere except in Debug.
        FMainShowPositionsart = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowStichwort = new ColumnShown<ProgramModule> { Default = true };

        // Shown only in Angebotspruefung, since Default is false and that module is the exception.
        FMainShowAltPosOnOff = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        FMainShowMenge = new ColumnShown<ProgramModule> { Default = true };
        FMainShowEinheit = new ColumnShown<ProgramModule> { Default = true };
        FMainShowLuecken = new ColumnShown<ProgramModule> { Default = true };

        FMainShowZzVar = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        FMainShowWesentliche = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        FMainShowGarantie = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        FMainShowRegie = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        FMainShowLeistungsteil = new ColumnShown<ProgramModule>
        {
            Default = true,
            NotDefault = [ProgramModule.Angebotspruefung]
        };
        // Two exceptions: Kostengruppe is visible in Kostenschaetzung and in Debug, and hidden
        // elsewhere.
        FMainShowKostengruppe = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };
        FMainShowTax = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        // Visible in Anbotlegung and Debug only. The same holds for Preisanteile and Einheitspreis
        // below.
        FMainShowPositionspreis = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Anbotlegung, ProgramModule.Debug]
        };
        FMainShowPreisanteile = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Anbotlegung, ProgramModule.Debug]
        };
        FMainShowPreisStreuung = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };
        FMainShowEinheitspreis = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Anbotlegung, ProgramModule.Debug]
        };
        FMainShowKosTyp = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Debug]
        };
        FMainShowPreisanteileKs = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };
        FMainShowMinPreis = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };
        FMainShowMittelpreis = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };
        FMainShowPositionspreisKs = new ColumnShown<ProgramModule>
        {
            Default = false,
            NotDefault = [ProgramModule.Kostenschaetzung, ProgramModule.Debug]
        };

        // Browser columns work the same way, keyed by LbBrowserMode. This one is visible only in
        // PreisTableManagement.
        FLbBrowserShowEinheitspreis = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableManagement]
        };
        FLbBrowserShowMinPreis = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowMittelpreis = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowPreisanteile = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableManagement]
        };
        FLbBrowserShowPreisanteileKs = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowPreisIndexes = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowPreisstreuung = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowPreise = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
        FLbBrowserShowHistoryButton = new ColumnShown<LbBrowserMode>
        {
            Default = false,
            NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
        };
    }

    #endregion

    #region ProjectIniImport

    /// <summary>
    /// Reads settings from an INI file. The IniFile must be created first because
    /// InitializeProjectVariables reads through _projectInfFile. The two print parameter sets then
    /// import their own values from the same file. ogunited is always assigned, false unless the
    /// file holds "1" for OGZusammenfassung.
    /// </summary>
    public void ImportProjectIniToConfig(string configPath, out bool ogunited, AvaError ae)
    {
        // Keeps the file in a field, so it stays the source for later private reads until the next
        // import replaces it.
        _projectInfFile = new IniFile(configPath);
        InitializeProjectVariables(out ogunited, ae);
        DpAusschreibung.ImportDruckParamsFromIni(_projectInfFile);
        DpAngebot.ImportDruckParamsFromIni(_projectInfFile);
    }

    /// <summary>
    /// Each key is read only when it exists, so missing keys leave the current values, such as
    /// constructor defaults, unchanged.
    /// </summary>
    private void InitializeProjectVariables(out bool ogunited, AvaError ae)
    {
        if (_projectInfFile.KeyExists("PRTAB", "atext"))
        {
            LastSelectedKalkPreistabelle = _projectInfFile.Read("PRTAB", "atext");
        }

        if (_projectInfFile.KeyExists("KSTAB", "atext"))
        {
            LastSelectedSchaetzpreistabelle = _projectInfFile.Read("KSTAB", "atext");
        }

        // Any stored value other than "0" counts as true. For example, "1", "yes" and an empty
        // string all enable local prices.
        if (_projectInfFile.KeyExists("AnbotsPreiseLokal", "atext"))
        {
            UsesLocalPrices = _projectInfFile.Read("AnbotsPreiseLokal", "atext") != "0";
        }

        // Set before the check because an out parameter must be assigned on every path.
        ogunited = false;
        if (_projectInfFile.KeyExists("OGZusammenfassung", "atext"))
        {
            // Stricter than the local-price key: only exactly "1" gives true, and "0" or "2" gives
            // false.
            ogunited = _projectInfFile.Read("OGZusammenfassung", "atext") == "1";
        }

        // The Kostengruppen file is applied through KostengruppenManager right away, so importing
        // has an effect beyond this object.
        if (_projectInfFile.KeyExists("KGDatei", "atext"))
        {
            var kgfile = _projectInfFile.Read("KGDatei", "atext");
            LastSelectedKgfile = kgfile;
            // The file name is stored in LastSelectedKgfile. A failed load is reported
            // through ae and does not stop the import.
            if (!KostengruppenManager.SetKostengruppenFile(kgfile, ae))
                ae.OnError("Projekt-Konfiguration", ErrorType.Error,
                    "Kostengruppendatei {0} konnte nicht geladen werden!",
                    kgfile);
        }
    }

    #endregion

    #region ProjectIniExport

    /// <summary>
    /// Writes the settings back to the given INI file in three steps: project variables, print
    /// strings with fonts and colors, and then the price bar. Font problems are reported through
    /// ae, and the writing still goes on.
    /// </summary>
    public void ExportConfigToProjectIni(IniFile projectIni, bool ogUnited, AvaError ae)
    {
        UpdateProjectVariables(projectIni, ogUnited);
        UpdateFonts(projectIni, ae);
        SavePreisleiste(projectIni);
    }

    /// <summary>
    /// Writes the same keys that InitializeProjectVariables reads, apart from AnbotsPreiseLokal.
    /// OGZusammenfassung comes from the parameter and becomes "1" or "0", so a later import maps it
    /// back to the same bool.
    /// </summary>
    private void UpdateProjectVariables(IniFile projectIni, bool ogUnIted)
    {
        projectIni.Write("PRTAB", LastSelectedKalkPreistabelle, "atext");
        projectIni.Write("KSTAB", LastSelectedSchaetzpreistabelle, "atext");
        projectIni.Write("KGDatei", LastSelectedKgfile, "atext");
        projectIni.Write("OGZusammenfassung", ogUnIted ? "1" : "0", "atext");
    }

    /// <summary>
    /// Besides fonts, this also writes the two comma-separated print parameter strings. Each font
    /// key has an RGB partner holding its color from the Ausschreibung parameters.
    /// </summary>
    private void UpdateFonts(IniFile projectIni, AvaError ae)
    {
        projectIni.Write("LVDruckPar", SaveLvDruckParString(), "atext");
        projectIni.Write("DruckPar", SaveDruckParString(), "atext");
        // Font is cast to Font before it is formatted. A null Font is replaced inside SaveFont
        // with Arial 10 and an error.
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

    /// <summary>
    /// Encodes the Ausschreibung print options as 37 comma-joined integers at fixed positions.
    /// Slots not assigned here, such as 11, keep the int default 0. Booleans become 1 or 0 through
    /// Convert.ToInt32.
    /// </summary>
    private string SaveLvDruckParString()
    {
        // The array length fixes the count of values in the output, so adding a slot changes the
        // string every reader parses.
        var dp = new int[37];
        // Slot 0 is always written as 1, so the string always starts with "1,".
        dp[0] = 1;
        // Enum values are mapped to 0, 1 or 2 by hand. A value outside the three listed cases
        // leaves the slot at 0, which matches the NoNumber code.
        if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.NoNumber)
            dp[1] = 0;
        else if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
            dp[1] = 1;
        else if (DpAusschreibung.PrintModeNummer == PrintContentNummerierung.ForNummer) dp[1] = 2;

        // One mode sets three slots together. OnlyZPos gives 1,1,0 in slots 2, 15 and 19,
        // FullLangtext gives 1,0,0 and NoLangtext gives 0,0,0.
        if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.OnlyZPos)
        {
            dp[2] = 1;
            dp[15] = 1;
            dp[19] = 0;
        }
        else if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.FullLangtext)
        {
            dp[2] = 1;
            dp[15] = 0;
            dp[19] = 0;
        }
        else if (DpAusschreibung.PrintModeLangtext == PrintContentLangtext.NoLangtext)
        {
            dp[2] = 0;
            dp[15] = 0;
            dp[19] = 0;
        }

        // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
        dp[3] = Convert.ToInt32(DpAusschreibung.PrintMenge);
        dp[4] = Convert.ToInt32(DpAusschreibung.PrintPreisleiste);
        dp[5] = Convert.ToInt32(DpAusschreibung.PrintUebertrag);
        dp[6] = Convert.ToInt32(DpAusschreibung.PrintUlgSumme);
        dp[7] = Convert.ToInt32(DpAusschreibung.SettingsEndZus.PrintEndNachlass);
        dp[8] = Convert.ToInt32(DpAusschreibung.PrintToc);
        dp[9] = Convert.ToInt32(DpAusschreibung.PrintDeckblatt);
        // OG mode: OgGetrennt gives 0, OgZusammengefasst gives 1 and
        // OgZusammengefasstWithEinzelmengen gives 2. Any other value leaves 0.
        if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgGetrennt)
            dp[10] = 0;
        else if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgZusammengefasst)
            dp[10] = 1;
        else if (DpAusschreibung.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen) dp[10] = 2;

        dp[12] = Convert.ToInt32(DpAusschreibung.PrintSpaltenueberschrift);
        dp[13] = Convert.ToInt32(DpAusschreibung.PrintLueckentexte);
        dp[14] = Convert.ToInt32(DpAusschreibung.PrintLgSumme);
        dp[16] = 0;
        dp[17] = 0;
        // Protected page break: None gives 0, WholePosition gives 1 and OnlyPreisleisten gives 2.
        if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.None)
            dp[18] = 0;
        else if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.WholePosition)
            dp[18] = 1;
        else if (DpAusschreibung.PrintFormatUmbruch == PrintFormatGeschuetzterUmbruch.OnlyPreisleisten) dp[18] = 2;

        dp[20] = Convert.ToInt32(DpAusschreibung.PrintHgInNumber);
        dp[21] = Convert.ToInt32(DpAusschreibung.PrintOgInNumber);
        dp[22] = 0;
        dp[23] = Convert.ToInt32(DpAusschreibung.SettingsEndZus.PrintEndSumme);
        dp[24] = Convert.ToInt32(DpAusschreibung.PageBreakHg);
        dp[25] = Convert.ToInt32(DpAusschreibung.PageBreakOg);
        dp[26] = Convert.ToInt32(DpAusschreibung.PageBreakLg);
        dp[27] = 0;
        dp[28] = Convert.ToInt32(DpAusschreibung.PrintLbVertragsbestimmungen);
        dp[29] = Convert.ToInt32(DpAusschreibung.PrintAngebotsbestimmungen);
        dp[30] = Convert.ToInt32(DpAusschreibung.PrintSummenvarianten);
        dp[31] = Convert.ToInt32(DpAusschreibung.PageBreakLg);
        dp[32] = 0;
        dp[33] = 0;
        // Kommentar und Kommentar
        dp[34] = Convert.ToInt32(DpAusschreibung.PrintKommentar);
        dp[35] = Convert.ToInt32(DpAusschreibung.PrintKommentar);
        dp[36] = Convert.ToInt32(DpAusschreibung.PrintDateContent);

        // Joined with commas and no spaces, for example "1,2,1,1,…", one entry per slot in index
        // order.
        var dpStr = Array.ConvertAll(dp, Convert.ToString);
        return string.Join(",", dpStr);
    }

    /// <summary>
    /// Encodes further Ausschreibung print options as 16 comma-joined integers. Slots 9 to 11 are
    /// not assigned and stay 0.
    /// </summary>
    private string SaveDruckParString()
    {
        var dp = new int[16];
        dp[0] = Convert.ToInt32(DpAusschreibung.StichwortCapitalized);
        dp[1] = Convert.ToInt32(DpAusschreibung.LangtextJustified);
        // Without a custom indent the slot holds -10. Otherwise it holds the indent in tenths of a
        // centimetre, rounded with Math.Round's default to-even rule. For example, 2.54 cm gives
        // 25.4 and then 25, and 2.25 cm gives 22.5 and then 22.
        if (!DpAusschreibung.CustomIndentLeft)
            dp[2] = -10;
        else
            dp[2] = (int)Math.Round(DpAusschreibung.IndentLeftCm * 10);

        if (!DpAusschreibung.CustomIndentRight)
            dp[3] = -10;
        else
            dp[3] = (int)Math.Round(DpAusschreibung.IndentRightCm * 10);

        // The start page is written as given, without conversion.
        dp[4] = DpAusschreibung.Startseite;
        dp[5] = 10;
        dp[6] = 1;
        dp[7] = 0;
        dp[8] = 0;
        //zwischenplatz ist für überträge gedacht, welche wie bei dp[7] immer den Wert Null haben
        dp[12] = 0;
        // Only the exact string "Z" gives 1. "z", "Z " or null give 0.
        dp[13] = Convert.ToInt32(DpAusschreibung.ZusatzpositionsKennzeichen == "Z");
        dp[14] = 0; //NachpositionsKennzeichen
        dp[15] = 0; //HauptpositionsKennzeichen

        var dpStr = Array.ConvertAll(dp, Convert.ToString);
        return string.Join(",", dpStr);
    }

    /// <summary>
    /// Formats a font as seven comma-joined fields. Size values are written with the invariant
    /// culture. The family name is added last, so a name containing a comma would add fields for
    /// whoever splits the string.
    /// </summary>
    private static string SaveFont(Font f, AvaError ae, string fontName)
    {
        // A missing font does not stop the export. Arial 10 is written instead, and the error is
        // reported under the given font name.
        if (f == null)
        {
            f = new Font("Arial", 10);
            ae.OnError("Projekt-Konfiguration", ErrorType.Error,
                $"Kann Schriftyp {fontName} nicht auflösen, Standardwert mit Arial 10pt gesetzt!");
        }

        var sList = new string[7];
        // The negated size in points times 1.33, rounded. For 10 pt, -13.3 gives -13. For 11 pt,
        // -14.63 gives -15.
        sList[0] = Math.Round(f.SizeInPoints * -1.33).ToString(System.Globalization.CultureInfo.InvariantCulture);
        // The size in points, rounded. For example, 10.5 pt gives 10 under to-even rounding.
        sList[1] = Math.Round(f.SizeInPoints).ToString(System.Globalization.CultureInfo.InvariantCulture);

        // Bold writes "700" and anything else writes "400". Italic below follows the same pattern
        // with "255" and "0".
        if (f.Bold)
            sList[2] = "700";
        else
            sList[2] = "400";

        if (f.Italic)
            sList[3] = "255";
        else
            sList[3] = "0";

        sList[4] = Convert.ToInt32(f.Underline).ToString();
        sList[5] = Convert.ToInt32(f.Strikeout).ToString();
        // Family name as reported by the FontFamily, which can differ from the name asked for when
        // the system substituted the font.
        sList[6] = f.FontFamily.Name;
        return string.Join(",", sList);
    }

    /// <summary>
    /// ToArgb packs alpha, red, green and blue into one signed int. Any opaque color therefore
    /// comes out negative, for example opaque black gives -16777216.
    /// </summary>
    private static string SaveColor(Color c)
    {
        return c.ToArgb().ToString();
    }

    #region Preisleiste

    /// <summary>
    /// Writes the price-bar markers and bar settings, and the price-bar kind as its numeric enum
    /// value. EP and PP both take PositionspreisKennzeichen.
    /// </summary>
    private void SavePreisleiste(IniFile projectIni)
    {
        projectIni.Write("P1", DpAusschreibung.Preisanteil1Kennzeichen, "atext");
        projectIni.Write("P2", DpAusschreibung.Preisanteil2Kennzeichen, "atext");
        projectIni.Write("P3", DpAusschreibung.Preisanteil3Kennzeichen, "atext");
        projectIni.Write("EP", DpAusschreibung.PositionspreisKennzeichen, "atext");
        projectIni.Write("PP", DpAusschreibung.PositionspreisKennzeichen, "atext");
        projectIni.Write("P1L", DpAusschreibung.Preisanteil1Leiste, "atext");
        projectIni.Write("P2L", DpAusschreibung.Preisanteil2Leiste, "atext");
        projectIni.Write("P3L", DpAusschreibung.Preisanteil3Leiste, "atext");
        projectIni.Write("EPL", DpAusschreibung.EinheitspreisLeiste, "atext");
        projectIni.Write("PPL", DpAusschreibung.PositionspreisLeiste, "atext");
        projectIni.Write("WPL", DpAusschreibung.WahlpospreisLeiste, "atext");
        // The enum is stored as its underlying int, so renumbering the enum changes what existing
        // files mean.
        projectIni.Write("PLArt", ((int)DpAusschreibung.PrintPreisleistenArt).ToString(), "atext");
    }

    #endregion

    #endregion

    /// <summary>
    /// Compares member by member and stops at the first difference. dp and all its compared members
    /// must be non-null, otherwise the member calls throw. PreisanteilSplit is compared element by
    /// element in order, so [1,0,…] and [0,1,…] differ.
    /// </summary>
    public bool IsEqual(ProjectConfigClass dp)
    {
        return DpAngebot.IsEqual(dp.DpAngebot) && DpAusschreibung.IsEqual(dp.DpAusschreibung) &&
               DpPosSpiegel.IsEqual(dp.DpPosSpiegel) &&
               DpKostenschaetzung.IsEqual(dp.DpKostenschaetzung) && DpAuftragslv.IsEqual(dp.DpAuftragslv) &&
               DpSpiegelSonderauswertung.IsEqual(dp.DpSpiegelSonderauswertung) &&
               DpBieterLueckenVergleich.IsEqual(dp.DpBieterLueckenVergleich) &&
               DpStammdaten.IsEqual(dp.DpStammdaten) &&
               DpPreistabelle.IsEqual(dp.DpPreistabelle) && DpLvProtokoll.IsEqual(dp.DpLvProtokoll) &&
               Ssa.IsEqual(dp.Ssa) && Mro.IsEqual(dp.Mro) && CfgRev == dp.CfgRev &&
               FMainShowPosition.IsEqual(dp.FMainShowPosition) &&
               FMainShowPositionsindex.IsEqual(dp.FMainShowPositionsindex) &&
               FMainShowTextindex.IsEqual(dp.FMainShowTextindex) &&
               FMainShowRefElements.IsEqual(dp.FMainShowRefElements) && FMainShowTyp.IsEqual(dp.FMainShowTyp) &&
               FMainShowHerkunft.IsEqual(dp.FMainShowHerkunft) &&
               FMainShowPositionsart.IsEqual(dp.FMainShowPositionsart) &&
               FMainShowStichwort.IsEqual(dp.FMainShowStichwort) &&
               FMainShowAltPosOnOff.IsEqual(dp.FMainShowAltPosOnOff) &&
               FMainShowMenge.IsEqual(dp.FMainShowMenge) && FMainShowEinheit.IsEqual(dp.FMainShowEinheit) &&
               FMainShowZzVar.IsEqual(dp.FMainShowZzVar) && FMainShowLuecken.IsEqual(dp.FMainShowLuecken) &&
               FMainShowWesentliche.IsEqual(dp.FMainShowWesentliche) &&
               FMainShowGarantie.IsEqual(dp.FMainShowGarantie) && FMainShowRegie.IsEqual(dp.FMainShowRegie) &&
               FMainShowKostengruppe.IsEqual(dp.FMainShowKostengruppe) &&
               FMainShowLeistungsteil.IsEqual(dp.FMainShowLeistungsteil) &&
               FMainShowPreisanteile.IsEqual(dp.FMainShowPreisanteile) &&
               FMainShowEinheitspreis.IsEqual(dp.FMainShowEinheitspreis) &&
               FMainShowPositionspreis.IsEqual(dp.FMainShowPositionspreis) &&
               FMainShowMinPreis.IsEqual(dp.FMainShowMinPreis) && FMainShowMittelpreis.IsEqual(dp.FMainShowMittelpreis) &&
               FMainShowPreisStreuung.IsEqual(dp.FMainShowPreisStreuung) &&
               FMainShowPositionspreisKs.IsEqual(dp.FMainShowPositionspreisKs) && FMainShowTax.IsEqual(dp.FMainShowTax) &&
               FLbBrowserShowEinheitspreis.IsEqual(dp.FLbBrowserShowEinheitspreis) &&
               FLbBrowserShowMinPreis.IsEqual(dp.FLbBrowserShowMinPreis) &&
               FLbBrowserShowMittelpreis.IsEqual(dp.FLbBrowserShowMittelpreis) &&
               FLbBrowserShowPreisanteile.IsEqual(dp.FLbBrowserShowPreisanteile) &&
               FLbBrowserShowPreisanteileKs.IsEqual(dp.FLbBrowserShowPreisanteileKs) &&
               FLbBrowserShowPreisIndexes.IsEqual(dp.FLbBrowserShowPreisIndexes) &&
               FLbBrowserShowPreisstreuung.IsEqual(dp.FLbBrowserShowPreisstreuung) &&
               HeaderFooter.IsEqual(dp.HeaderFooter) && LastSelectedKalkPreistabelle == dp.LastSelectedKalkPreistabelle &&
               LastSelectedSchaetzpreistabelle == dp.LastSelectedSchaetzpreistabelle &&
               LangtextEditorSettings.IsEqual(dp.LangtextEditorSettings) &&
               PreisanteilSplit.SequenceEqual(dp.PreisanteilSplit) && PreisIndexes.IsEqual(dp.PreisIndexes) &&
               UseBruttoPreisKosten == dp.UseBruttoPreisKosten &&
               SaveProjectsInOldFormat == dp.SaveProjectsInOldFormat && UsesLocalPrices == dp.UsesLocalPrices &&
               Validator == dp.Validator && LastSelectedKgfile == dp.LastSelectedKgfile &&
               MbSortOrderPosNr == dp.MbSortOrderPosNr && CustomDtrOutputPath == dp.CustomDtrOutputPath && CustomPrintOutputPath == dp.CustomPrintOutputPath;
    }

    /// <summary>
    /// Hands the project-level values to a ProjectConfig. The objects are assigned, not copied, so
    /// afterwards both configs share the same print parameter, Ssa, Mro, HeaderFooter and
    /// PreisIndexes instances.
    /// </summary>
    public void ToAvaProjectConfig(ProjectConfig proConfig)
    {
        proConfig.DisplayName = DisplayName;

        proConfig.DpAngebot = DpAngebot;
        proConfig.DpAusschreibung = DpAusschreibung;
        proConfig.DpPosSpiegel = DpPosSpiegel;
        proConfig.DpKostenschaetzung = DpKostenschaetzung;
        proConfig.DpAuftragsLv = DpAuftragslv;
        proConfig.DpBauzeitplan = DpBauzeitplan;
        proConfig.DpSpiegelSonderauswertung = DpSpiegelSonderauswertung;
        proConfig.DpBieterLueckenVergleich = DpBieterLueckenVergleich;
        proConfig.DpStammdaten = DpStammdaten;
        proConfig.DpPreistabelle = DpPreistabelle;
        proConfig.DpLvProtokoll = DpLvProtokoll;

        proConfig.Ssa = Ssa;
        proConfig.Mro = Mro;

        proConfig.HeaderFooter = HeaderFooter;
        proConfig.PreisIndexes = PreisIndexes;
        proConfig.Validator = Validator;

        proConfig.LastSelectedKalkPreistabelle = LastSelectedKalkPreistabelle;
        proConfig.LastSelectedSchaetzpreistabelle = LastSelectedSchaetzpreistabelle;
        proConfig.LastSelectedKgFile = LastSelectedKgfile;
        proConfig.CustomDtrOutputPath = CustomDtrOutputPath;
        proConfig.CustomPrintOutputPath = CustomPrintOutputPath;
    }

    /// <summary>
    /// Splits the values between program-wide and machine-specific settings. mchConfig is optional:
    /// when it is null, the browser states and editor settings are not transferred, while the
    /// program settings still are.
    /// </summary>
    public void ToProgramConfig(ProgramConfig prgConfig, MachineConfig mchConfig)
    {
        // Browser states and the editor settings are shared by reference with the machine config.
        if (mchConfig != null)
        {
            mchConfig.LbElementPosBrowserState = LbElementPosBrowserState;
            mchConfig.LbStandardBrowserState = LbStandardBrowserState;
            mchConfig.LbTemplateBrowserState = LbTemplateBrowserState;
            mchConfig.LbTranslationBrowserState = LbTranslationBrowserState;
            mchConfig.LangtextEditorSettings = LangtextEditorSettings;
        }

        prgConfig.DisplayName = DisplayName;
        prgConfig.UseBruttoPreisKosten = UseBruttoPreisKosten;
        prgConfig.SaveProjectsInOldFormat = SaveProjectsInOldFormat;

        // Each column is converted to the base ColumnShown type. The converted object shares its
        // NotDefault list with this one, so later changes to either list show up in both.
        prgConfig.FMainShowPosition = FMainShowPosition.ToBaseColumnShown();
        prgConfig.FMainShowPositionsindex = FMainShowPositionsindex.ToBaseColumnShown();
        prgConfig.FMainShowTextindex = FMainShowTextindex.ToBaseColumnShown();
        prgConfig.FMainShowRefElements = FMainShowRefElements.ToBaseColumnShown();
        prgConfig.FMainShowTyp = FMainShowTyp.ToBaseColumnShown();
        prgConfig.FMainShowHerkunft = FMainShowHerkunft.ToBaseColumnShown();
        prgConfig.FMainShowPositionsart = FMainShowPositionsart.ToBaseColumnShown();
        prgConfig.FMainShowStichwort = FMainShowStichwort.ToBaseColumnShown();
        prgConfig.FMainShowAltPosOnOff = FMainShowAltPosOnOff.ToBaseColumnShown();
        prgConfig.FMainShowMenge = FMainShowMenge.ToBaseColumnShown();
        prgConfig.FMainShowEinheit = FMainShowEinheit.ToBaseColumnShown();
        prgConfig.FMainShowZzVar = FMainShowZzVar.ToBaseColumnShown();
        prgConfig.FMainShowLuecken = FMainShowLuecken.ToBaseColumnShown();
        prgConfig.FMainShowWesentliche = FMainShowWesentliche.ToBaseColumnShown();
        prgConfig.FMainShowGarantie = FMainShowGarantie.ToBaseColumnShown();
        prgConfig.FMainShowRegie = FMainShowRegie.ToBaseColumnShown();
        prgConfig.FMainShowKostengruppe = FMainShowKostengruppe.ToBaseColumnShown();
        prgConfig.FMainShowLeistungsteil = FMainShowLeistungsteil.ToBaseColumnShown();
        prgConfig.FMainShowPreisanteile = FMainShowPreisanteile.ToBaseColumnShown();
        prgConfig.FMainShowEinheitspreis = FMainShowEinheitspreis.ToBaseColumnShown();
        prgConfig.FMainShowPositionspreis = FMainShowPositionspreis.ToBaseColumnShown();
        prgConfig.FMainShowKosTyp = FMainShowKosTyp.ToBaseColumnShown();
        prgConfig.FMainShowPreisanteileKs = FMainShowPreisanteileKs.ToBaseColumnShown();
        prgConfig.FMainShowMinPreis = FMainShowMinPreis.ToBaseColumnShown();
        prgConfig.FMainShowMittelpreis = FMainShowMittelpreis.ToBaseColumnShown();
        prgConfig.FMainShowPreisStreuung = FMainShowPreisStreuung.ToBaseColumnShown();
        prgConfig.FMainShowPositionspreisKs = FMainShowPositionspreisKs.ToBaseColumnShown();
        prgConfig.FMainShowTax = FMainShowTax.ToBaseColumnShown();

        prgConfig.FLbBrowserShowEinheitspreis = FLbBrowserShowEinheitspreis.ToBaseColumnShown();
        prgConfig.FLbBrowserShowMinPreis = FLbBrowserShowMinPreis.ToBaseColumnShown();
        prgConfig.FLbBrowserShowMittelpreis = FLbBrowserShowMittelpreis.ToBaseColumnShown();
        prgConfig.FLbBrowserShowPreisanteile = FLbBrowserShowPreisanteile.ToBaseColumnShown();
        prgConfig.FLbBrowserShowPreisanteileKs = FLbBrowserShowPreisanteileKs.ToBaseColumnShown();
        prgConfig.FLbBrowserShowPreise = FLbBrowserShowPreise.ToBaseColumnShown();
        prgConfig.FLbBrowserShowPreisIndexes = FLbBrowserShowPreisIndexes.ToBaseColumnShown();
        prgConfig.FLbBrowserShowPreisstreuung = FLbBrowserShowPreisstreuung.ToBaseColumnShown();
        prgConfig.FLbBrowserShowHistoryButton = FLbBrowserShowHistoryButton.ToBaseColumnShown();
    }

    /// <summary>
    /// Visibility rule for one column across a set of contexts. A single Default applies to every
    /// context, and NotDefault lists the contexts where the opposite holds. Keeping only the
    /// exceptions keeps the stored data small when most contexts agree.
    /// </summary>
    [Serializable]
    public class ColumnShown<T>
    {
        /// <summary>
        /// Starts empty, so a new instance reports Default for every context.
        /// </summary>
        public List<T> NotDefault = [];

        /// <summary>
        /// false with an empty list means the column is hidden everywhere.
        /// </summary>
        public bool Default;

        /// <summary>
        /// Inverts Default for listed contexts. With Default true and NotDefault [A], IsShown(A) is
        /// false and IsShown(B) is true.
        /// </summary>
        public bool IsShown(T i)
        {
            return NotDefault.Contains(i) ? !Default : Default;
        }

        /// <summary>
        /// Keeps the list minimal: an item is listed only while its value differs from Default.
        /// With Default true, SetValue(A, false) adds A, and SetValue(A, true) removes it again.
        /// Setting a value that already holds changes nothing, so no duplicates are added.
        /// </summary>
        public void SetValue(T i, bool value)
        {
            if (value != Default && !NotDefault.Contains(i))
                NotDefault.Add(i);
            else if (NotDefault.Contains(i) && value == Default) NotDefault.Remove(i);
        }

        /// <summary>
        /// The count check together with the containment check in IsListEqual treats the lists as
        /// sets, so order does not matter. [A, B] equals [B, A].
        /// </summary>
        public bool IsEqual(ColumnShown<T> c)
        {
            return Default == c.Default && NotDefault.Count == c.NotDefault.Count && IsListEqual(c.NotDefault);
        }

        /// <summary>
        /// Checks only that every item of the other list is in this one. The count comparison in
        /// IsEqual supplies the other direction.
        /// </summary>
        private bool IsListEqual(List<T> cMap)
        {
            foreach (var session in cMap)
                if (!NotDefault.Contains(session))
                    return false;
            return true;
        }

        /// <summary>
        /// Qualified with Config, so inside this namespace it names the type in LanbeVio.Config
        /// rather than this nested class. The NotDefault list itself is handed over, not a copy.
        /// </summary>
        public Config.ColumnShown<T> ToBaseColumnShown()
        {
            return new Config.ColumnShown<T>
            {
                Default = Default,
                NotDefault = NotDefault
            };
        }
    }
}
