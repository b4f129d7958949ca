/*
 * Holds the program-wide settings as one XML-serializable object and provides three ways to fill
 * it and one way to compare two of them. The parameterless constructor gives most settings a
 * default through InitDefaultValues, which hands the grid-column settings to
 * InitDefaultColumnShown. The copy constructor instead takes every value from another instance and
 * builds new nested objects rather than pointing at the source's ones. IsEqual compares two
 * instances field by field and reuses three helpers for the main grid, the Spiegel summary and the
 * Lb browser columns. InitRemainingValues only acts when Version is below 2, which a freshly
 * constructed instance never is, so it affects instances whose Version came from stored data.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using static LanbeVio.DataTypes.Mb.WinkelMb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Logics.Parser;
using System;
using System.Xml.Serialization;

namespace LanbeVio.Config
{   
    /// <summary>
    /// XmlRoot fixes the root element name to ProgramConfigAva independently of the class name, so
    /// renaming the class leaves the XML format unchanged, while changing this string changes the
    /// expected root element.
    /// </summary>
    [Serializable]
	[XmlRoot("ProgramConfigAva")]
	public class ProgramConfig : ConfigClass
    {
        /// <summary>
        /// A const member is static, so XmlSerializer never writes it into the config file; it only
        /// names the extension used for these files.
        /// </summary>
        public const string FileExtension = ".cpm";

        /// <summary>
        /// The plain public fields below are what XmlSerializer writes and reads; each one also
        /// needs a matching line in the copy constructor and, to take part in comparisons, in
        /// IsEqual.
        /// </summary>
        public string DisplayName;
        public bool DisableBackgroundImagesFormMain;
        public bool UseClosedXmlApi;
        public bool EnableMultipleProjectPaths;
        public bool EnableBetaUpdate;
        public bool EhAntiSuperscript;
        public bool EnableProjectArchive;
        public bool AllowTranslations;
        /// <summary>
        /// Enum setting; InitDefaultValues starts it at A2063PosOverride.Deactivated, and IsEqual
        /// and the copy constructor treat it as a plain value.
        /// </summary>
        public A2063PosOverride A2063PositionOverriding;
        public bool AllowFreeStructure;
        public bool DisableInsertSelectedPositionsQuestionDialog;

        public bool EnableEditStandardPos;
        public bool EnableEditStandardLb;
        public bool NewPosDefaultProjektpos;
        public bool NewPosSuggestsEinheit;
        public bool PreferEinheitspreisInput;
        public bool UseBruttoPreisKosten;
        public bool SaveTexteInOldFormat;
        public bool SavePreistabellenInOldFormat;
        public bool SaveProjectsInOldFormat;
        public bool LockPreisspiegelLvDatenImport;
        public bool ReportPdfConvertImagesToJpeg;
        public bool ShowGrundpositionLangtextInStichwort;

        /// <summary>
        /// Two output-location pairs, each an enum choice plus a free path string; both enums
        /// default to ProjectFolder and both strings to an empty string.
        /// </summary>
        public PrintEnums.StandardOutputPath StandardDtrOutputLocation;
        public PrintEnums.StandardOutputPath StandardPrintOutputLocation;
        public string CustomDtrOutputPath;
        public string CustomPrintOutputPath;

        /// <summary>
        /// Defaults to 16; nothing in this class limits it to MaxRecentProjects, so any bound must
        /// be applied where the value is used.
        /// </summary>
        public int RecentProjectCount;
        public int AutoSaveMin;
        /// <summary>
        /// Multiplies in long arithmetic so large minute counts cannot overflow int before
        /// clamping; 5 gives 300000, 0 or a negative value is raised to 60000, and 40000 gives
        /// 2400000000, which is clamped to int.MaxValue before the cast. Being get-only, it is not
        /// serialized.
        /// </summary>
        public int AutoSaveIntervalMilliseconds => (int)Math.Clamp(AutoSaveMin * 60000L, 60000L, int.MaxValue);
        /// <summary>
        /// Const, so it is not serialized and cannot be changed by a loaded file.
        /// </summary>
        public const int MaxRecentProjects = 100;

        public bool ShowEnterpriseConfig;
        public bool DisableChangeBkIndex;
        public bool PrivateLbInfoJournalEnabled;
        public bool ShowProgramCopyRestartWarning;
        public bool HideSimilarLbWarning;

        /// <summary>
        /// Copied item by item in the copy constructor and compared through
        /// VariableCollection.IsEqual.
        /// </summary>
        public VariableCollection UserVariables;

        /// <summary>
        /// Mb line numbering settings; InitDefaultValues sets both integers to 1 and the angle unit
        /// to WinkelEinheit.Altgrad.
        /// </summary>
        public int MbLineStart;
        public int MbLineJump;
        public WinkelEinheit MbDefaultWinkelEinheit;
        public bool MbShowKommentar;

        /// <summary>
        /// Rounding-related settings; the digit counts default to 2, except KalkDigitsK4Preis at 3
        /// and KalkDigitsK7Rechenzeile at 4, and KalkCalcWithRoundedValues defaults to true.
        /// </summary>
        public bool KalkCalcWithRoundedValues;
        public int KalkDigitsK2Zuschlag;
        public int KalkDigitsK3Preis;
        public int KalkDigitsK3Zuschlag;
        public int KalkDigitsK4Preis;
        public int KalkDigitsK4Zuschlag;
        public int KalkDigitsK6Preis;
        public int KalkDigitsK6Zuschlag;
        public int KalkDigitsK7Rechenzeile;
        public int KalkDigitsK7Preis;

        /// <summary>
        /// Reference-type setting; the copy constructor clones it through EurobauLoginInfo's own
        /// copy constructor so the two configs do not share one login object.
        /// </summary>
        public EurobauLoginInfo EbwsLogin;

        public bool ShowGermanIfcTranslations;
        public bool ShowIfcGuidInsteadOfUniversalGuid;

        public bool AlwaysUseOldAbre;
        public bool EnableEditSollMengenHauptauftrag;
        public bool EnableEditAbrePreise;
        public bool EnableDeleteAbrePositions;
        public bool EnableEditClosedAz;

        /// <summary>
        /// Same pattern as the Mb line settings above: both integers default to 1, the comment flag
        /// to false and AmBlShowPriceNextToFormelEdit to true.
        /// </summary>
        public int AmBlLineStart;
        public int AmBlLineJump;
        public bool AmBlShowKommentar;
        public bool AmBlShowPriceNextToFormelEdit;

        /// <summary>
        /// InitDefaultValues does not assign this flag, so a new instance holds the language
        /// default false.
        /// </summary>
        public bool DisableImportLtAdaptation;

        /// <summary>
        /// Defaults to 120; the template strings below default to empty strings.
        /// </summary>
        public int MinimumTextColWidth;
        public string TemplatePreSiGe;
        public string TemplatePreSiGeFuture;

        /// <summary>
        /// Nested parameter objects; InitDefaultValues creates each with its parameterless
        /// constructor, the copy constructor clones each through its copy constructor, and IsEqual
        /// defers to each type's IsEqual.
        /// </summary>
        public ParamsUiMain UiP;
        public ParamsUiMb UiPMb;
        public ParamsUiSiGe UiPSiGe;
        public TextBoxFormatParams UiTbFormat;

        /// <summary>
        /// Collection settings cloned with ItemCopy in the copy constructor and compared with their
        /// own IsEqual.
        /// </summary>
        public ExcelImportDataModelCollection ExcelImportDataModels;
        public PosNumberDotSettings PosNumberFormatting;

        public ProjectDataTransferItemCollection IfcProjectDataTransferInfo;

        /// <summary>
        /// One ColumnShown per main-form grid column, parameterised by ProgramModule;
        /// InitDefaultColumnShown gives each a Default flag and for some a NotDefault list of
        /// modules, and ColumnShownMainIsEqual compares every one of these fields.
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

        public ColumnShown<ProgramModule> FMainShowDiscount;

        public ColumnShown<ProgramModule> FMainShowAngTyp;

        public ColumnShown<ProgramModule> FMainShowPreisanteile;

        public ColumnShown<ProgramModule> FMainShowEinheitspreis;

        public ColumnShown<ProgramModule> FMainShowPositionspreis;

        public ColumnShown<ProgramModule> FMainShowKosTyp;

        public ColumnShown<ProgramModule> FMainShowPreisanteileKs;

        public ColumnShown<ProgramModule> FMainShowMinPreis;

        public ColumnShown<ProgramModule> FMainShowMittelpreis;

        public ColumnShown<ProgramModule> FMainShowPreisStreuung;

        public ColumnShown<ProgramModule> FMainShowPositionspreisKs;

        public ColumnShown<ProgramModule> FMainShowPreisHistoryKs;

        public ColumnShown<ProgramModule> FMainShowTax;

        /// <summary>
        /// Plain bool flags, unlike the ColumnShown fields around them; InitDefaultColumnShown sets
        /// them and ColumnShownSpiegelGridIsEqual compares them together with the two
        /// EnableVirtualBieter flags.
        /// </summary>
        public bool FMainSpiegelShowLvSumme;

        public bool FMainSpiegelShowEndnachlassPercent;

        public bool FMainSpiegelShowEndnachlass;

        public bool FMainSpiegelShowNettosumme;

        public bool FMainSpiegelShowUst;

        public bool FMainSpiegelShowBruttosumme;

        public bool FMainSpiegelShowSkonto;

        public bool EnableVirtualBieterMin;

        public bool EnableVirtualBieterAvg;

        /// <summary>
        /// Column settings for the Lb browser, keyed by LbBrowserMode instead of ProgramModule;
        /// defaults come from InitDefaultColumnShown and comparison from
        /// ColumnShownLbBrowserIsEqual.
        /// </summary>
        public ColumnShown<LbBrowserMode> FLbBrowserShowStichwort;

        public ColumnShown<LbBrowserMode> FLbBrowserShowEinheit;

        public ColumnShown<LbBrowserMode> FLbBrowserShowLuecken;

        public ColumnShown<LbBrowserMode> FLbBrowserShowBild;

        public ColumnShown<LbBrowserMode> FLbBrowserShowSprache;

        public ColumnShown<LbBrowserMode> FLbBrowserShowEinheitspreis;

        public ColumnShown<LbBrowserMode> FLbBrowserShowMinPreis;
        
        public ColumnShown<LbBrowserMode> FLbBrowserShowMittelpreis;

        public ColumnShown<LbBrowserMode> FLbBrowserShowPreisanteile;

        public ColumnShown<LbBrowserMode> FLbBrowserShowPreisanteileKs;

        public ColumnShown<LbBrowserMode> FLbBrowserShowPreise;

        public ColumnShown<LbBrowserMode> FLbBrowserShowPreisIndexes;
        
        public ColumnShown<LbBrowserMode> FLbBrowserShowPreisstreuung;

        public ColumnShown<LbBrowserMode> FLbBrowserShowHistoryButton;

        /// <summary>
        /// Six column flags, all false by default and compared one by one in IsEqual.
        /// </summary>
        public bool ShowColEingang;
        public bool ShowColZahlungsziel;
        public bool ShowColFaelligkeit;
        public bool ShowColKumRechnungsbetrag;
        public bool ShowColKumSteuer;
        public bool ShowColKumEntgelt;

        /// <summary>
        /// Not assigned in InitDefaultValues, so both start as false; the copy constructor still
        /// copies them.
        /// </summary>
        public bool DisableMbPosDeleteWarning;
        public bool DisableAmBlPosDeleteWarning;

        /// <summary>
        /// Cloned through DefaultFontSettings' copy constructor and compared last in IsEqual.
        /// </summary>
        public DefaultFontSettings DefaultFontSettings;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; because it runs InitDefaultValues
        /// first, any element missing from a loaded file leaves that field at its default instead
        /// of the language default.
        /// </summary>
        public ProgramConfig() { InitDefaultValues(); }

        /// <summary>
        /// Assigns a starting value to nearly every field and builds every nested object, so a new
        /// instance has no null reference members that IsEqual or the copy constructor would
        /// dereference.
        /// </summary>
        private void InitDefaultValues()
        {
            // Version is inherited from ConfigClass; starting it at 2 means InitRemainingValues
            // does nothing for an instance that was only constructed.
            Version = 2;
            DisplayName = "";
            DisableBackgroundImagesFormMain = false;
            UseClosedXmlApi = false;
            EnableMultipleProjectPaths = false;
            EnableBetaUpdate = false;
            EhAntiSuperscript = false;
            // Two of the few flags in this block that start as true; most others start as false.
            EnableProjectArchive = true;
            AllowTranslations = true;
            A2063PositionOverriding = A2063PosOverride.Deactivated;
            AllowFreeStructure = false;
            DisableInsertSelectedPositionsQuestionDialog = false;

            EnableEditStandardPos = false;
            EnableEditStandardLb = false;
            NewPosDefaultProjektpos = false;
            NewPosSuggestsEinheit = true;
            PreferEinheitspreisInput = false;
            UseBruttoPreisKosten = false;
            SaveTexteInOldFormat = false;
            SavePreistabellenInOldFormat = false;
            SaveProjectsInOldFormat = false;
            LockPreisspiegelLvDatenImport = true;
            ReportPdfConvertImagesToJpeg = true;
            ShowGrundpositionLangtextInStichwort = false;

            StandardDtrOutputLocation = PrintEnums.StandardOutputPath.ProjectFolder;
            StandardPrintOutputLocation = PrintEnums.StandardOutputPath.ProjectFolder;
            CustomDtrOutputPath = "";
            CustomPrintOutputPath = "";

            // 16 lies below the MaxRecentProjects bound of 100.
            RecentProjectCount = 16;
            // With 5 minutes, AutoSaveIntervalMilliseconds yields 5 * 60000 = 300000.
            AutoSaveMin = 5;

            ShowEnterpriseConfig = false;
            DisableChangeBkIndex = false;
            PrivateLbInfoJournalEnabled = false;
            ShowProgramCopyRestartWarning = false;
            HideSimilarLbWarning = false;

            // Starts empty; the collection object exists so the copy constructor's foreach and
            // IsEqual can use it.
            UserVariables = new VariableCollection();

            MbLineStart = 1;
            MbLineJump = 1;
            MbDefaultWinkelEinheit = WinkelEinheit.Altgrad;
            MbShowKommentar = false;

            KalkCalcWithRoundedValues = true;
            KalkDigitsK2Zuschlag = 2;
            KalkDigitsK3Preis = 2;
            KalkDigitsK3Zuschlag = 2;
            KalkDigitsK4Preis = 3;
            KalkDigitsK4Zuschlag = 2;
            KalkDigitsK6Preis = 2;
            KalkDigitsK6Zuschlag = 2;
            KalkDigitsK7Rechenzeile = 4;
            KalkDigitsK7Preis = 2;

            // A fresh login object with its own defaults rather than null.
            EbwsLogin = new EurobauLoginInfo();

            ShowGermanIfcTranslations = false;
            ShowIfcGuidInsteadOfUniversalGuid = false;

            AlwaysUseOldAbre = false;
            EnableEditSollMengenHauptauftrag = false;
            EnableEditAbrePreise = false;
            EnableDeleteAbrePositions = false;
            EnableEditClosedAz = false;

            AmBlLineStart = 1;
            AmBlLineJump = 1;
            AmBlShowKommentar = false;
            AmBlShowPriceNextToFormelEdit = true;

            // The template strings start empty rather than null, so IsEqual compares them by
            // content from the start.
            MinimumTextColWidth = 120;
            TemplatePreSiGe = "";
            TemplatePreSiGeFuture = "";

            // Each UI parameter object gets its own default-constructed instance.
            UiP = new ParamsUiMain();
            UiPMb = new ParamsUiMb();
            UiPSiGe = new ParamsUiSiGe();
            UiTbFormat = new TextBoxFormatParams();

            // Both collections start empty; PosNumberFormatting gets a default
            // PosNumberDotSettings.
            ExcelImportDataModels = new ExcelImportDataModelCollection();
            PosNumberFormatting = new PosNumberDotSettings();

            IfcProjectDataTransferInfo = new ProjectDataTransferItemCollection();

            // Assigns only the ColumnShown fields, the Spiegel flags and the two
            // EnableVirtualBieter flags, none of which this method sets elsewhere, so its place
            // among these assignments does not matter.
            InitDefaultColumnShown();

            // Invoice-style column flags all start hidden.
            ShowColEingang = false;
            ShowColZahlungsziel = false;
            ShowColFaelligkeit = false;
            ShowColKumRechnungsbetrag = false;
            ShowColKumSteuer = false;
            ShowColKumEntgelt = false;

            // Last reference member created; after this every nested object used by IsEqual
            // exists.
            DefaultFontSettings = new DefaultFontSettings();
        }

        /// <summary>
        /// Does not run InitDefaultValues, so every field must be assigned here; a field added to
        /// the class but not listed below keeps the language default (null, false or 0) in the copy
        /// rather than its InitDefaultValues value. Inherited members are left to base(source).
        /// </summary>
        public ProgramConfig(ProgramConfig source) : base(source)
        {
            // Bools, enums, integers and strings are assigned directly; strings are immutable, so
            // sharing the reference cannot let one instance change the other.
            DisplayName = source.DisplayName;
            DisableBackgroundImagesFormMain = source.DisableBackgroundImagesFormMain;
            UseClosedXmlApi = source.UseClosedXmlApi;
            EnableMultipleProjectPaths = source.EnableMultipleProjectPaths;
            EnableBetaUpdate = source.EnableBetaUpdate;
            EhAntiSuperscript = source.EhAntiSuperscript;
            EnableProjectArchive = source.EnableProjectArchive;
            AllowTranslations = source.AllowTranslations;
            A2063PositionOverriding = source.A2063PositionOverriding;
            AllowFreeStructure = source.AllowFreeStructure;
            DisableInsertSelectedPositionsQuestionDialog = source.DisableInsertSelectedPositionsQuestionDialog;

            EnableEditStandardPos = source.EnableEditStandardPos;
            EnableEditStandardLb = source.EnableEditStandardLb;
            NewPosDefaultProjektpos = source.NewPosDefaultProjektpos;
            NewPosSuggestsEinheit = source.NewPosSuggestsEinheit;
            PreferEinheitspreisInput = source.PreferEinheitspreisInput;
            UseBruttoPreisKosten = source.UseBruttoPreisKosten;
            SaveTexteInOldFormat = source.SaveTexteInOldFormat;
            SavePreistabellenInOldFormat = source.SavePreistabellenInOldFormat;
            SaveProjectsInOldFormat = source.SaveProjectsInOldFormat;
            LockPreisspiegelLvDatenImport = source.LockPreisspiegelLvDatenImport;
            ReportPdfConvertImagesToJpeg = source.ReportPdfConvertImagesToJpeg;
            ShowGrundpositionLangtextInStichwort = source.ShowGrundpositionLangtextInStichwort;

            StandardDtrOutputLocation = source.StandardDtrOutputLocation;
            StandardPrintOutputLocation = source.StandardPrintOutputLocation;
            CustomDtrOutputPath = source.CustomDtrOutputPath;
            CustomPrintOutputPath= source.CustomPrintOutputPath;

            RecentProjectCount = source.RecentProjectCount;
            AutoSaveMin = source.AutoSaveMin;

            ShowEnterpriseConfig = source.ShowEnterpriseConfig;
            DisableChangeBkIndex = source.DisableChangeBkIndex;
            PrivateLbInfoJournalEnabled = source.PrivateLbInfoJournalEnabled;
            ShowProgramCopyRestartWarning = source.ShowProgramCopyRestartWarning;
            HideSimilarLbWarning = source.HideSimilarLbWarning;

            // A new collection is built and each source item is added as it is, so adding or
            // removing entries in the copy leaves the source's collection unchanged;
            // source.UserVariables must be non-null or the foreach throws NullReferenceException.
            VariableCollection v = new VariableCollection();
            foreach (var item in source.UserVariables)
            {
                v.Add(item);
            }
            UserVariables = v;

            MbLineStart = source.MbLineStart;
            MbLineJump = source.MbLineJump;
            MbDefaultWinkelEinheit = source.MbDefaultWinkelEinheit;
            MbShowKommentar = source.MbShowKommentar;

            KalkCalcWithRoundedValues = source.KalkCalcWithRoundedValues;
            KalkDigitsK2Zuschlag = source.KalkDigitsK2Zuschlag;
            KalkDigitsK3Preis = source.KalkDigitsK3Preis;
            KalkDigitsK3Zuschlag = source.KalkDigitsK3Zuschlag;
            KalkDigitsK4Preis = source.KalkDigitsK4Preis;
            KalkDigitsK4Zuschlag = source.KalkDigitsK4Zuschlag;
            KalkDigitsK6Preis = source.KalkDigitsK6Preis;
            KalkDigitsK6Zuschlag = source.KalkDigitsK6Zuschlag;
            KalkDigitsK7Rechenzeile = source.KalkDigitsK7Rechenzeile;
            KalkDigitsK7Preis = source.KalkDigitsK7Preis;

            // New login object built from the source's one, so later edits to the copy's login do
            // not reach the source.
            EbwsLogin = new EurobauLoginInfo(source.EbwsLogin);

            ShowGermanIfcTranslations = source.ShowGermanIfcTranslations;
            ShowIfcGuidInsteadOfUniversalGuid = source.ShowIfcGuidInsteadOfUniversalGuid;

            AlwaysUseOldAbre = source.AlwaysUseOldAbre;
            EnableEditSollMengenHauptauftrag = source.EnableEditSollMengenHauptauftrag;
            EnableEditAbrePreise = source.EnableEditAbrePreise;
            EnableDeleteAbrePositions = source.EnableDeleteAbrePositions;
            EnableEditClosedAz = source.EnableEditClosedAz;

            AmBlLineStart = source.AmBlLineStart;
            AmBlLineJump = source.AmBlLineJump;
            AmBlShowKommentar = source.AmBlShowKommentar;
            AmBlShowPriceNextToFormelEdit = source.AmBlShowPriceNextToFormelEdit;

            DisableImportLtAdaptation = source.DisableImportLtAdaptation;

            MinimumTextColWidth = source.MinimumTextColWidth;
            TemplatePreSiGe = source.TemplatePreSiGe;
            TemplatePreSiGeFuture = source.TemplatePreSiGeFuture;

            // Each UI parameter object is rebuilt through its copy constructor rather than shared.
            UiP = new ParamsUiMain(source.UiP);
            UiPMb = new ParamsUiMb(source.UiPMb);
            UiPSiGe = new ParamsUiSiGe(source.UiPSiGe);
            UiTbFormat = new TextBoxFormatParams(source.UiTbFormat);

            // ItemCopy's result is cast back to the concrete collection type; if it returned any
            // other type the cast would throw InvalidCastException.
            ExcelImportDataModels = (ExcelImportDataModelCollection)source.ExcelImportDataModels.ItemCopy();
            PosNumberFormatting = new PosNumberDotSettings(source.PosNumberFormatting);

            IfcProjectDataTransferInfo = (ProjectDataTransferItemCollection)source.IfcProjectDataTransferInfo.ItemCopy();

            // Every ColumnShown is rebuilt through its copy constructor, so the copy's column
            // objects are separate instances from the source's.
            FMainShowPosition = new ColumnShown<ProgramModule>(source.FMainShowPosition);
            FMainShowPositionsindex = new ColumnShown<ProgramModule>(source.FMainShowPositionsindex);
            FMainShowTextindex = new ColumnShown<ProgramModule>(source.FMainShowTextindex);
            FMainShowRefElements = new ColumnShown<ProgramModule>(source.FMainShowRefElements);
            FMainShowTyp = new ColumnShown<ProgramModule>(source.FMainShowTyp);
            FMainShowHerkunft = new ColumnShown<ProgramModule>(source.FMainShowHerkunft);
            FMainShowPositionsart = new ColumnShown<ProgramModule>(source.FMainShowPositionsart);
            FMainShowStichwort = new ColumnShown<ProgramModule>(source.FMainShowStichwort);
            FMainShowAltPosOnOff = new ColumnShown<ProgramModule>(source.FMainShowAltPosOnOff);
            FMainShowMenge = new ColumnShown<ProgramModule>(source.FMainShowMenge);
            FMainShowEinheit = new ColumnShown<ProgramModule>(source.FMainShowEinheit);
            FMainShowZzVar = new ColumnShown<ProgramModule>(source.FMainShowZzVar);
            FMainShowLuecken = new ColumnShown<ProgramModule>(source.FMainShowLuecken);
            FMainShowWesentliche = new ColumnShown<ProgramModule>(source.FMainShowWesentliche);
            FMainShowGarantie = new ColumnShown<ProgramModule>(source.FMainShowGarantie);
            FMainShowRegie = new ColumnShown<ProgramModule>(source.FMainShowRegie);
            FMainShowKostengruppe = new ColumnShown<ProgramModule>(source.FMainShowKostengruppe);
            FMainShowLeistungsteil = new ColumnShown<ProgramModule>(source.FMainShowLeistungsteil);
            FMainShowDiscount = new ColumnShown<ProgramModule>(source.FMainShowDiscount);
            FMainShowAngTyp = new ColumnShown<ProgramModule>(source.FMainShowAngTyp);

            FMainShowPreisanteile = new ColumnShown<ProgramModule>(source.FMainShowPreisanteile);
            FMainShowEinheitspreis = new ColumnShown<ProgramModule>(source.FMainShowEinheitspreis);
            FMainShowPositionspreis = new ColumnShown<ProgramModule>(source.FMainShowPositionspreis);
            FMainShowKosTyp = new ColumnShown<ProgramModule>(source.FMainShowKosTyp);
            FMainShowPreisanteileKs = new ColumnShown<ProgramModule>(source.FMainShowPreisanteileKs);
            FMainShowMinPreis = new ColumnShown<ProgramModule>(source.FMainShowMinPreis);
            FMainShowMittelpreis = new ColumnShown<ProgramModule>(source.FMainShowMittelpreis);
            FMainShowPreisStreuung = new ColumnShown<ProgramModule>(source.FMainShowPreisStreuung);
            FMainShowPositionspreisKs = new ColumnShown<ProgramModule>(source.FMainShowPositionspreisKs);
            FMainShowPreisHistoryKs = new ColumnShown<ProgramModule>(source.FMainShowPreisHistoryKs);
            FMainShowTax = new ColumnShown<ProgramModule>(source.FMainShowTax);

            // Spiegel and virtual-bidder flags are plain bools and are copied by value.
            FMainSpiegelShowLvSumme = source.FMainSpiegelShowLvSumme;
            FMainSpiegelShowEndnachlassPercent = source.FMainSpiegelShowEndnachlassPercent;
            FMainSpiegelShowEndnachlass = source.FMainSpiegelShowEndnachlass;
            FMainSpiegelShowNettosumme = source.FMainSpiegelShowNettosumme;
            FMainSpiegelShowUst = source.FMainSpiegelShowUst;
            FMainSpiegelShowBruttosumme = source.FMainSpiegelShowBruttosumme;
            FMainSpiegelShowSkonto = source.FMainSpiegelShowSkonto;
            EnableVirtualBieterMin = source.EnableVirtualBieterMin;
            EnableVirtualBieterAvg = source.EnableVirtualBieterAvg;

            // Lb browser columns are rebuilt the same way as the main-form columns.
            FLbBrowserShowStichwort = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowStichwort);
            FLbBrowserShowEinheit = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowEinheit);
            FLbBrowserShowLuecken = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowLuecken);
            FLbBrowserShowBild = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowBild);
            FLbBrowserShowSprache = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowSprache);
            FLbBrowserShowEinheitspreis = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowEinheitspreis);
            FLbBrowserShowMinPreis = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowMinPreis);
            FLbBrowserShowMittelpreis = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowMittelpreis);
            FLbBrowserShowPreisanteile = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowPreisanteile);
            FLbBrowserShowPreisanteileKs = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowPreisanteileKs);
            FLbBrowserShowPreise = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowPreise);
            FLbBrowserShowPreisIndexes = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowPreisIndexes);
            FLbBrowserShowPreisstreuung = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowPreisstreuung);
            FLbBrowserShowHistoryButton = new ColumnShown<LbBrowserMode>(source.FLbBrowserShowHistoryButton);

            // Copied here although InitDefaultValues never sets them, so a copy keeps whatever the
            // source held.
            DisableMbPosDeleteWarning = source.DisableMbPosDeleteWarning;
            DisableAmBlPosDeleteWarning = source.DisableAmBlPosDeleteWarning;

            ShowColEingang = source.ShowColEingang;
            ShowColZahlungsziel = source.ShowColZahlungsziel;
            ShowColFaelligkeit = source.ShowColFaelligkeit;
            ShowColKumRechnungsbetrag = source.ShowColKumRechnungsbetrag;
            ShowColKumSteuer = source.ShowColKumSteuer;
            ShowColKumEntgelt = source.ShowColKumEntgelt;

            // The font settings are rebuilt rather than shared, finishing the copy of every
            // reference member.
            DefaultFontSettings = new DefaultFontSettings(source.DefaultFontSettings);
        }

        /// <summary>
        /// Builds the default ColumnShown objects with object initializers: each gets Default and,
        /// where listed, a NotDefault collection of module or browser-mode values. Columns with
        /// Default true and no NotDefault list are Position, Stichwort, Menge, Einheit, Luecken,
        /// Wesentliche, Garantie and Regie.
        /// </summary>
        private void InitDefaultColumnShown()
        {
            // Default true with no NotDefault entries.
            FMainShowPosition = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            // Default false with ProgramModule.Debug as the only NotDefault entry; Textindex,
            // RefElements, Typ, Herkunft, Tax, AngTyp, KosTyp and PreisHistoryKs follow the same
            // pattern.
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
            // Default true with two NotDefault entries, Angebotspruefung and Debug; the collection
            // expression fills NotDefault with both values.
            FMainShowPositionsart = new ColumnShown<ProgramModule>()
            {
                Default = true,
                NotDefault = [ProgramModule.Angebotspruefung, ProgramModule.Debug]
            };
            FMainShowStichwort = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            // Default false with Angebotspruefung as its single NotDefault entry; ZzVar and
            // Leistungsteil instead combine Default true with that same single entry.
            FMainShowAltPosOnOff = new ColumnShown<ProgramModule>
            {
                Default = false,
                NotDefault = [ProgramModule.Angebotspruefung]
            };
            FMainShowMenge = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowEinheit = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowLuecken = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowZzVar = new ColumnShown<ProgramModule>
            {
                Default = true,
                NotDefault = [ProgramModule.Angebotspruefung]
            };
            FMainShowWesentliche = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowGarantie = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowRegie = new ColumnShown<ProgramModule>
            {
                Default = true
            };
            FMainShowLeistungsteil = new ColumnShown<ProgramModule>
            {
                Default = true,
                NotDefault = [ProgramModule.Angebotspruefung]
            };
            // Default false with Kostenschaetzung and Debug; PreisStreuung, PreisanteileKs,
            // MinPreis, Mittelpreis and PositionspreisKs use the same pair.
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
            // Default false with Anbotlegung and Debug, shared by Preisanteile and Einheitspreis;
            // Discount lists Anbotlegung alone.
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
            FMainShowAngTyp = new ColumnShown<ProgramModule>
            {
                Default = false,
                NotDefault = [ProgramModule.Debug]
            };
            FMainShowDiscount = new ColumnShown<ProgramModule>
            {
                Default = false,
                NotDefault = [ProgramModule.Anbotlegung]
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
            FMainShowPreisHistoryKs = new ColumnShown<ProgramModule>
            {
                Default = false,
                NotDefault = [ProgramModule.Debug]
            };
            // Of the seven Spiegel flags only FMainSpiegelShowNettosumme starts as true; both
            // virtual-bidder flags start as false.
            FMainSpiegelShowLvSumme = false;
            FMainSpiegelShowEndnachlassPercent = false;
            FMainSpiegelShowEndnachlass = false;
            FMainSpiegelShowNettosumme = true;
            FMainSpiegelShowUst = false;
            FMainSpiegelShowBruttosumme = false;
            FMainSpiegelShowSkonto = false;
            EnableVirtualBieterMin = false;
            EnableVirtualBieterAvg = false;
            // Lb browser columns: Stichwort and Einheit are Default true with no list, Bild is
            // Default false with no list, and the rest list one or two LbBrowserMode values.
            FLbBrowserShowStichwort = new ColumnShown<LbBrowserMode>
            {
                Default = true
            };
            FLbBrowserShowEinheit = new ColumnShown<LbBrowserMode>
            {
                Default = true
            };
            // Default true with both PreisTable management modes in NotDefault.
            FLbBrowserShowLuecken = new ColumnShown<LbBrowserMode>
            {
                Default = true,
                NotDefault = [LbBrowserMode.PreisTableManagement, LbBrowserMode.PreisTableEstimatedManagement]
            };
            FLbBrowserShowBild = new ColumnShown<LbBrowserMode>
            {
                Default = false
            };
            // Default false with LbBrowserMode.PosTranslation as the single NotDefault entry.
            FLbBrowserShowSprache = new ColumnShown<LbBrowserMode>
            {
                Default = false,
                NotDefault = [LbBrowserMode.PosTranslation]
            };
            FLbBrowserShowEinheitspreis = new ColumnShown<LbBrowserMode>
            {
                Default = false,
                NotDefault = [LbBrowserMode.PreisTableManagement]
            };
            // Default false with PreisTableEstimatedManagement; Mittelpreis, PreisanteileKs,
            // Preise, PreisIndexes, Preisstreuung and HistoryButton use the same entry, while
            // Einheitspreis and Preisanteile use PreisTableManagement.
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
            FLbBrowserShowPreise = new ColumnShown<LbBrowserMode>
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
            FLbBrowserShowHistoryButton = new ColumnShown<LbBrowserMode>
            {
                Default = false,
                NotDefault = [LbBrowserMode.PreisTableEstimatedManagement]
            };
        }

        /// <summary>
        /// Compares all 31 main-form ColumnShown fields through ColumnShown.IsEqual; the &amp;&amp;
        /// chain stops at the first mismatch and returns false. pca and every column on this
        /// instance must be non-null, or the first dereference throws.
        /// </summary>
        public bool ColumnShownMainIsEqual(ProgramConfig pca)
        {
            // The comparison order differs from the declaration order, which does not affect the
            // result since every field is checked until one differs.
            if (FMainShowPosition.IsEqual(pca.FMainShowPosition)
                && FMainShowPositionsindex.IsEqual(pca.FMainShowPositionsindex)
                && FMainShowTextindex.IsEqual(pca.FMainShowTextindex)
                && FMainShowRefElements.IsEqual(pca.FMainShowRefElements)
                && FMainShowTyp.IsEqual(pca.FMainShowTyp)
                && FMainShowHerkunft.IsEqual(pca.FMainShowHerkunft)
                && FMainShowPositionsart.IsEqual(pca.FMainShowPositionsart)
                && FMainShowStichwort.IsEqual(pca.FMainShowStichwort)
                && FMainShowAltPosOnOff.IsEqual(pca.FMainShowAltPosOnOff)
                && FMainShowMenge.IsEqual(pca.FMainShowMenge)
                && FMainShowEinheit.IsEqual(pca.FMainShowEinheit)
                && FMainShowZzVar.IsEqual(pca.FMainShowZzVar)
                && FMainShowLuecken.IsEqual(pca.FMainShowLuecken)
                && FMainShowWesentliche.IsEqual(pca.FMainShowWesentliche)
                && FMainShowGarantie.IsEqual(pca.FMainShowGarantie)
                && FMainShowRegie.IsEqual(pca.FMainShowRegie)
                && FMainShowKostengruppe.IsEqual(pca.FMainShowKostengruppe)
                && FMainShowLeistungsteil.IsEqual(pca.FMainShowLeistungsteil)
                && FMainShowAngTyp.IsEqual(pca.FMainShowAngTyp)
                && FMainShowDiscount.IsEqual(pca.FMainShowDiscount)
                && FMainShowPreisanteile.IsEqual(pca.FMainShowPreisanteile)
                && FMainShowEinheitspreis.IsEqual(pca.FMainShowEinheitspreis)
                && FMainShowPositionspreis.IsEqual(pca.FMainShowPositionspreis)
                && FMainShowKosTyp.IsEqual(pca.FMainShowKosTyp)
                && FMainShowPreisanteileKs.IsEqual(pca.FMainShowPreisanteileKs)
                && FMainShowMinPreis.IsEqual(pca.FMainShowMinPreis)
                && FMainShowMittelpreis.IsEqual(pca.FMainShowMittelpreis)
                && FMainShowPreisStreuung.IsEqual(pca.FMainShowPreisStreuung)
                && FMainShowPositionspreisKs.IsEqual(pca.FMainShowPositionspreisKs)
                && FMainShowPreisHistoryKs.IsEqual(pca.FMainShowPreisHistoryKs)
                && FMainShowTax.IsEqual(pca.FMainShowTax)
                )
            {
                return true;
            }
            else { return false; }
        }
        /// <summary>
        /// Compares the seven Spiegel flags and the two EnableVirtualBieter flags with ==; returns
        /// true only when all nine match.
        /// </summary>
        public bool ColumnShownSpiegelGridIsEqual(ProgramConfig pca)
        {
            if (FMainSpiegelShowLvSumme == pca.FMainSpiegelShowLvSumme
                && FMainSpiegelShowEndnachlassPercent == pca.FMainSpiegelShowEndnachlassPercent
                && FMainSpiegelShowEndnachlass == pca.FMainSpiegelShowEndnachlass
                && FMainSpiegelShowNettosumme == pca.FMainSpiegelShowNettosumme
                && FMainSpiegelShowUst == pca.FMainSpiegelShowUst
                && FMainSpiegelShowBruttosumme == pca.FMainSpiegelShowBruttosumme
                && FMainSpiegelShowSkonto == pca.FMainSpiegelShowSkonto
                && EnableVirtualBieterMin == pca.EnableVirtualBieterMin
                && EnableVirtualBieterAvg == pca.EnableVirtualBieterAvg
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares all 14 Lb browser ColumnShown fields through ColumnShown.IsEqual, stopping at
        /// the first mismatch.
        /// </summary>
        public bool ColumnShownLbBrowserIsEqual(ProgramConfig pca)
        {
            if (
                FLbBrowserShowStichwort.IsEqual(pca.FLbBrowserShowStichwort)
                && FLbBrowserShowEinheit.IsEqual(pca.FLbBrowserShowEinheit)
                && FLbBrowserShowLuecken.IsEqual(pca.FLbBrowserShowLuecken)
                && FLbBrowserShowBild.IsEqual(pca.FLbBrowserShowBild)
                && FLbBrowserShowSprache.IsEqual(pca.FLbBrowserShowSprache)
                && FLbBrowserShowEinheitspreis.IsEqual(pca.FLbBrowserShowEinheitspreis)
                && FLbBrowserShowMinPreis.IsEqual(pca.FLbBrowserShowMinPreis)
                && FLbBrowserShowMittelpreis.IsEqual(pca.FLbBrowserShowMittelpreis)
                && FLbBrowserShowPreisanteile.IsEqual(pca.FLbBrowserShowPreisanteile)
                && FLbBrowserShowPreisanteileKs.IsEqual(pca.FLbBrowserShowPreisanteileKs)
                && FLbBrowserShowPreise.IsEqual(pca.FLbBrowserShowPreise)
                && FLbBrowserShowPreisIndexes.IsEqual(pca.FLbBrowserShowPreisIndexes)
                && FLbBrowserShowPreisstreuung.IsEqual(pca.FLbBrowserShowPreisstreuung)
                && FLbBrowserShowHistoryButton.IsEqual(pca.FLbBrowserShowHistoryButton)
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the listed fields of two configs in a single &amp;&amp; chain: value fields
        /// with ==, strings with the string operator (ordinal, where two nulls count as equal),
        /// nested objects through their own IsEqual, and the column groups through the three
        /// helpers above. The first mismatch ends evaluation and returns false; pc must be
        /// non-null.
        /// </summary>
        public bool IsEqual(ProgramConfig pc)
        {
            // A field added to the class only affects the result once a matching line is added to
            // this chain.
            if (
                DisplayName == pc.DisplayName
                && DisableBackgroundImagesFormMain == pc.DisableBackgroundImagesFormMain
                && UseClosedXmlApi == pc.UseClosedXmlApi
                && EnableMultipleProjectPaths == pc.EnableMultipleProjectPaths
                && EnableBetaUpdate == pc.EnableBetaUpdate
                && EhAntiSuperscript == pc.EhAntiSuperscript
                && EnableProjectArchive == pc.EnableProjectArchive
                && AllowTranslations == pc.AllowTranslations
                && A2063PositionOverriding == pc.A2063PositionOverriding
                && AllowFreeStructure == pc.AllowFreeStructure
                && DisableInsertSelectedPositionsQuestionDialog == pc.DisableInsertSelectedPositionsQuestionDialog
                && EnableEditStandardPos == pc.EnableEditStandardPos
                && EnableEditStandardLb == pc.EnableEditStandardLb
                && NewPosDefaultProjektpos == pc.NewPosDefaultProjektpos
                && NewPosSuggestsEinheit == pc.NewPosSuggestsEinheit
                && PreferEinheitspreisInput == pc.PreferEinheitspreisInput
                && UseBruttoPreisKosten == pc.UseBruttoPreisKosten
                && SaveTexteInOldFormat == pc.SaveTexteInOldFormat
                && SavePreistabellenInOldFormat == pc.SavePreistabellenInOldFormat
                && SaveProjectsInOldFormat == pc.SaveProjectsInOldFormat
                && LockPreisspiegelLvDatenImport == pc.LockPreisspiegelLvDatenImport
                && ReportPdfConvertImagesToJpeg == pc.ReportPdfConvertImagesToJpeg
                && ShowGrundpositionLangtextInStichwort == pc.ShowGrundpositionLangtextInStichwort
                && StandardDtrOutputLocation == pc.StandardDtrOutputLocation
                && StandardPrintOutputLocation == pc.StandardPrintOutputLocation
                && CustomDtrOutputPath == pc.CustomDtrOutputPath
                && CustomPrintOutputPath == pc.CustomPrintOutputPath
                && RecentProjectCount == pc.RecentProjectCount
                && AutoSaveMin == pc.AutoSaveMin
                && ShowEnterpriseConfig == pc.ShowEnterpriseConfig
                && DisableChangeBkIndex == pc.DisableChangeBkIndex
                && PrivateLbInfoJournalEnabled == pc.PrivateLbInfoJournalEnabled
                && ShowProgramCopyRestartWarning == pc.ShowProgramCopyRestartWarning
                && HideSimilarLbWarning == pc.HideSimilarLbWarning
                && UserVariables.IsEqual(pc.UserVariables)
                && MbLineStart == pc.MbLineStart
                && MbLineJump == pc.MbLineJump
                && MbShowKommentar == pc.MbShowKommentar
                && MbDefaultWinkelEinheit == pc.MbDefaultWinkelEinheit
                && KalkCalcWithRoundedValues == pc.KalkCalcWithRoundedValues
                && KalkDigitsK2Zuschlag == pc.KalkDigitsK2Zuschlag
                && KalkDigitsK3Preis == pc.KalkDigitsK3Preis
                && KalkDigitsK3Zuschlag == pc.KalkDigitsK3Zuschlag
                && KalkDigitsK4Preis == pc.KalkDigitsK4Preis
                && KalkDigitsK4Zuschlag == pc.KalkDigitsK4Zuschlag
                && KalkDigitsK6Preis == pc.KalkDigitsK6Preis
                && KalkDigitsK6Zuschlag == pc.KalkDigitsK6Zuschlag
                && KalkDigitsK7Rechenzeile == pc.KalkDigitsK7Rechenzeile
                && KalkDigitsK7Preis == pc.KalkDigitsK7Preis
                && ShowGermanIfcTranslations == pc.ShowGermanIfcTranslations
                && ShowIfcGuidInsteadOfUniversalGuid == pc.ShowIfcGuidInsteadOfUniversalGuid
                && AlwaysUseOldAbre == pc.AlwaysUseOldAbre
                && EnableEditSollMengenHauptauftrag == pc.EnableEditSollMengenHauptauftrag
                && EnableEditAbrePreise == pc.EnableEditAbrePreise
                && EnableDeleteAbrePositions == pc.EnableDeleteAbrePositions
                && EnableEditClosedAz == pc.EnableEditClosedAz
                && AmBlLineStart == pc.AmBlLineStart
                && AmBlLineJump == pc.AmBlLineJump
                && AmBlShowKommentar == pc.AmBlShowKommentar
                && AmBlShowPriceNextToFormelEdit == pc.AmBlShowPriceNextToFormelEdit
                && DisableImportLtAdaptation == pc.DisableImportLtAdaptation
                && MinimumTextColWidth == pc.MinimumTextColWidth
                && TemplatePreSiGe == pc.TemplatePreSiGe
                && TemplatePreSiGeFuture == pc.TemplatePreSiGeFuture
                && UiP.IsEqual(pc.UiP)
                && UiPMb.IsEqual(pc.UiPMb)
                && UiPSiGe.IsEqual(pc.UiPSiGe)
                && UiTbFormat.IsEqual(pc.UiTbFormat)
                && ExcelImportDataModels.IsEqual(pc.ExcelImportDataModels)
                && PosNumberFormatting.IsEqual(pc.PosNumberFormatting)
                && IfcProjectDataTransferInfo.IsEqual(pc.IfcProjectDataTransferInfo)
                && ColumnShownMainIsEqual(pc)
                && ColumnShownSpiegelGridIsEqual(pc)
                && ColumnShownLbBrowserIsEqual(pc)
                && ShowColEingang == pc.ShowColEingang
                && ShowColZahlungsziel == pc.ShowColZahlungsziel
                && ShowColFaelligkeit == pc.ShowColFaelligkeit
                && ShowColKumRechnungsbetrag == pc.ShowColKumRechnungsbetrag
                && ShowColKumSteuer == pc.ShowColKumSteuer
                && ShowColKumEntgelt == pc.ShowColKumEntgelt
                && DefaultFontSettings.IsEqual(pc.DefaultFontSettings)
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adjusts an instance whose Version is below 2, presumably one just filled from stored
        /// data, since the constructor already sets Version to 2 and this method then does nothing.
        /// </summary>
        public void InitRemainingValues()
        {
            // Example: a Version of 1 becomes 2 and UiPMb is replaced; a Version of 2 or higher
            // leaves the instance untouched, so calling it again has no further effect.
            if (Version < 2)
            {
                Version = 2;
                // Discards whatever UiPMb values the instance held and installs a default
                // ParamsUiMb.
                UiPMb = new ParamsUiMb();
            }
        }
    }
}
