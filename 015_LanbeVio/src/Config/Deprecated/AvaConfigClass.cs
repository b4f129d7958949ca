/*
 * Holds an XML-serializable application configuration of older form: feature flags, window-layout
 * strings, recent projects and a set of data folders that are stored per user path profile.
 * Loading calls InitializeConfig, which derives default folders from a home path read from the
 * registry. It then optionally imports folders, recent projects and some window layouts from a
 * legacy INI file. Last, InitializeRemainingValues upgrades older saved data step by step
 * according to AvaRev. Static helpers turn form bounds and splitter positions into short strings
 * and back, and pick output folders for prints and DTR files. ToNewConfig hands the values to the
 * system, program and machine configuration objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using LanbeVio.Config.Datatypes.UserPathProfile;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;

namespace LanbeVio.Config.Deprecated;

/// <summary>
/// The public fields and read/write properties make up the serialized shape, so renaming or
/// removing one changes which saved values load back into it.
/// </summary>
[Serializable]
public class AvaConfigClass : ConfigClass
{
    public const string FileExtension = ".cfg";

    public bool GaebVersion;

    public ProgramModule LastSelectedModul;

    /// <summary>
    /// Replaced by a fresh ParamsUiMain when upgrading from revision below 2 and again below 8, so
    /// UI parameters saved by those revisions are discarded.
    /// </summary>
    public ParamsUiMain UiP;
    public ParamsUiSiGe UiPSiGe;

    /// <summary>
    /// Created empty by the constructor and again when upgrading from revision below 7; ToNewConfig
    /// assigns it to the system configuration.
    /// </summary>
    public List<int> IgnoredNews;

    /// <summary>
    /// Upper bound for the current profile's recent-project list; ReorderLatestsProjects cuts the
    /// list back to this many entries.
    /// </summary>
    public const int MaxRecentProjects = 24;

    public bool ReImportOldLbs;
    public bool ImportOldElements;
    public bool EhAntiSuperscript;
    /// <summary>
    /// ToNewConfig turns this flag into A2063PosOverride.Always when true and Deactivated when
    /// false.
    /// </summary>
    public bool A2063AllowLocalOverridenPositions;
    public bool AllowFreeStructure;
    public bool EnableEditStandardPos;
    public bool EnableEditStandardLb;
    public bool EnableThirdPricepart;
    public bool NewPosDefaultProjektpos;
    public bool NewPosSuggestsEinheit;
    /// <summary>
    /// Flat recent-project list of older form; InitializeRemainingValues turns its entries into
    /// ProjectName records when upgrading from revision below 11. InitializeConfig resets it to an
    /// empty list.
    /// </summary>
    public List<string> LastProjectsList;
    /// <summary>
    /// Set to 12 when upgrading from revision below 12; compared by IsEqual.
    /// </summary>
    public int LastProjectCount;
    public bool LoadHardlock;
    public bool LoadHardlockNetwork;
    public bool EnableProjectArchive;
    public bool AllowTranslations;
    public string PathProgram;
    public string PathHome;
    /// <summary>
    /// The constructor default is 5, but an upgrade from revision below 10 overwrites it with 4.
    /// </summary>
    public int AutoSaveMin;
    public VariableCollection UserVariables;

    #region UserPaths

    /// <summary>
    /// Backing store for every instance Path* property. While it is null, getters read from a new
    /// UserPathProfile each time and setters write to an object that is not kept.
    /// </summary>
    public UserPathProfileCollection UppCollection;

    #endregion

    public ExcelImportDataModelCollection ExcelImportDataModels;
    /// <summary>
    /// Key of the active profile inside UppCollection; GetCurrentUserPathProfile turns null into an
    /// empty string on every lookup, and the INI path import sets it to null before writing paths.
    /// </summary>
    public string SelectedUserPathProfile;
    public bool SaveTexteInOldFormat;
    public bool SavePreistabellenInOldFormat;
    /// <summary>
    /// Selects the branch taken in GetStandardDtrOutputPath; the constructor sets it to
    /// ProjectFolder.
    /// </summary>
    public StandardOutputPath StandardDtrOutputLocation;
    /// <summary>
    /// Selects the branch taken in GetStandardPrintOutputPath.
    /// </summary>
    public StandardOutputPath StandardPrintOutputLocation;
    public string Seriennummer;
    public bool EnterSeriennummerOnNextLaunch;
    public bool PrioritizeSeriennummerFromConfig;
    /// <summary>
    /// DateTime.MinValue means no launch is recorded; the constructor and an upgrade from revision
    /// below 13 both set it. InitializeConfig checks it before showing its notice.
    /// </summary>
    public DateTime FirstLaunch;
    public DateTime FirstLaunch32;
    public DateTime MostRecentLaunch;
    public bool CreatedByLicInstaller;

    public bool EnableBetaUpdate;

    public bool DisableDoubleBuffering;
    public bool DisableBackgroundImagesFormMain;

    /// <summary>
    /// Splitter distance as decimal text, as written by SaveSplitterLocation and read by
    /// LoadSplitterLocation.
    /// </summary>
    public string SlFormPosSelection;
    public string SlFormElementNew;
    public string SlFormNachlassVerwaltung;

    public bool EnableMultipleProjectPaths;

    /// <summary>
    /// Revision of the saved data, written as an XML attribute. InitializeRemainingValues runs
    /// every upgrade step whose threshold is above it, then stamps 17. A new instance starts at 0,
    /// so all steps run.
    /// </summary>
    [XmlAttribute]
    public int AvaRev { get; set; }

    /// <summary>
    /// Each WsForm string holds "maximized,x,width,y,height" as written by SaveFormLocationAndSize;
    /// null or empty means no saved layout yet.
    /// </summary>
    public string WsFormAkz { get; set; }
    public string WsFormContactDbMain { get; set; }
    public string WsFormContactDbSelectContact { get; set; }
    public string WsFormCurrencyDefinition { get; set; }
    public string WsFormElementKorrektur { get; set; }
    public string WsFormElementBrowser { get; set; }
    public string WsFormElementFreeFormula { get; set; }
    public string WsFormElementUebersicht { get; set; }
    public string WsFormGewerke { get; set; }
    public string WsFormHauptgruppe { get; set; }
    public string WsFormProjektdaten { get; set; }
    public string WsFormLangtext { get; set; }
    public string WsFormLanguageDefintion { get; set; }
    public string WsFormLeistungsbuchuebersicht { get; set; }
    public string WsFormLeistungsteile { get; set; }
    public string WsFormMain { get; set; }
    public string WsFormNeuePosition { get; set; }
    public string WsFormNeuePositionTranslation { get; set; }
    public string WsFormObergruppe { get; set; }
    public string WsFormKgOverview { get; set; }
    public string WsFormKgFile { get; set; }
    public string WsFormNachlassVerwaltung { get; set; }
    public string WsFormPosAdoption { get; set; }
    public string WsFormPosAuswahl { get; set; }
    public string WsFormPosOptionen { get; set; }
    public string WsFormPreisHistory { get; set; }
    public string WsFormPreisHistoryEntry { get; set; }
    public string WsFormPreistabelle { get; set; }
    public string WsFormPreistabellenVerwaltung { get; set; }
    public string WsFormPreisumrechnung { get; set; }
    public string WsFormPrintPreview { get; set; }
    public string WsFormResourceFiles { get; set; }
    public string WsFormSeitenumbruch { get; set; }
    public string WsFormSpiegelAuswertung { get; set; }
    public string WsFormSpiegelPreiseingabe { get; set; }
    public string WsFormSpiegelKriterienDefinition { get; set; }
    public string WsFormSpiegelKriterienLangtext { get; set; }
    public string WsFormSpiegelKriterienPunkteeingabe { get; set; }
    public string WsFormSuchen { get; set; }
    public string WsFormTranslation { get; set; }
    public string WsFormTranslationHgOg { get; set; }
    public string WsFormTranslationPrintTexts { get; set; }
    public string WsFormVarDef { get; set; }
    public string WsFormVarZus { get; set; }
    public string WsFormVarSpiegel { get; set; }
    public string WsFormZzEingabe { get; set; }
    public string WsFormTaxEingabe { get; set; }
    public string WsFormTextVariableEingabe { get; set; }
    public string WsFormLvExport { get; set; }
    public string WsFormLeistungsbuch { get; set; }
    public string WsFormBauzeitplan { get; set; }
    public string WsFormKennwertParameter { get; set; }
    public string WsFormSiGe { get; set; }

    #region Path Properties

    /// <summary>
    /// Computed on each access from the system temp folder and the product's temp folder name;
    /// static, so it is not part of an instance's saved data.
    /// </summary>
    public static string PathWork => Path.Combine(Path.GetTempPath(), ProductConfig.Instance.TmpFolderName);

    /// <summary>
    /// Folder under the user's roaming application data; PathAvaLink builds on it.
    /// </summary>
    public static string PathLocal =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sydanix-Software");

    /// <summary>
    /// Each Path* property reads and writes through GetCurrentUserPathProfile, so it reflects
    /// whichever profile is selected at that moment. Setters store the value after
    /// ConvertUtils.NormalizeFilepath, so a getter may not return the exact text that was set.
    /// </summary>
    public string PathArchive
    {
        get => GetCurrentUserPathProfile().PathArchive;
        set => GetCurrentUserPathProfile().PathArchive = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathBKindex
    {
        get => GetCurrentUserPathProfile().PathBKindex;
        set => GetCurrentUserPathProfile().PathBKindex = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathCompanies
    {
        get => GetCurrentUserPathProfile().PathCompanies;
        set => GetCurrentUserPathProfile().PathCompanies = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathElements
    {
        get => GetCurrentUserPathProfile().PathElements;
        set => GetCurrentUserPathProfile().PathElements = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathPrices
    {
        get => GetCurrentUserPathProfile().PathPrices;
        set => GetCurrentUserPathProfile().PathPrices = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathProjects
    {
        get => GetCurrentUserPathProfile().PathProjects;
        set => GetCurrentUserPathProfile().PathProjects = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathQuantityComputation
    {
        get => GetCurrentUserPathProfile().PathQuantityComputation;
        set => GetCurrentUserPathProfile().PathQuantityComputation = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathResources
    {
        get => GetCurrentUserPathProfile().PathResources;
        set => GetCurrentUserPathProfile().PathResources = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathSecHealth
    {
        get => GetCurrentUserPathProfile().PathSecHealth;
        set => GetCurrentUserPathProfile().PathSecHealth = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathTemplates
    {
        get => GetCurrentUserPathProfile().PathTemplates;
        set => GetCurrentUserPathProfile().PathTemplates = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathTexts
    {
        get => GetCurrentUserPathProfile().PathTexts;
        set => GetCurrentUserPathProfile().PathTexts = ConvertUtils.NormalizeFilepath(value);
    }

    public string PathWritings
    {
        get => GetCurrentUserPathProfile().PathWritings;
        set => GetCurrentUserPathProfile().PathWritings = ConvertUtils.NormalizeFilepath(value);
    }

    /// <summary>
    /// Resolves the active profile. A null selection becomes an empty string. A null collection
    /// yields an unattached new profile. When the collection doesn't contain the selection, a
    /// default UserPathProfile is added first, and then the collection's indexer is asked for the
    /// selected key. Each Path* getter and setter goes through here, so even a read can add an
    /// entry.
    /// </summary>
    public UserPathProfile GetCurrentUserPathProfile()
    {
        SelectedUserPathProfile ??= string.Empty;
        if (UppCollection is null) return new UserPathProfile();
        if (!UppCollection.Contains(SelectedUserPathProfile))
            UppCollection.Add(new UserPathProfile());
        return UppCollection[SelectedUserPathProfile ?? string.Empty];
    }

    #endregion

    #region Other Paths

    public static string PathAvaLink => Path.Combine(PathLocal, "AVALink");

    public static string PathProgramAvaLink => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink");

    public static string PathDictionary => Path.Combine(PathProgramAvaLink, "DICT-DE.2.dict");

    /// <summary>
    /// Depends on the active profile's resources folder, unlike the static paths above.
    /// </summary>
    public string PathUserDictionary => Path.Combine(PathResources, "user-dictionary.txt");

    #endregion

    /// <summary>
    /// The XML serializer calls this parameterless constructor before filling in saved values, so
    /// any member absent from an older file keeps the default set here.
    /// </summary>
    public AvaConfigClass()
    {
        InitalizeDefaultValues();
    }

    #region Construct

    /// <summary>
    /// Call order matters: the lists are reset, default folders are derived from the registry home
    /// path, the legacy INI may overwrite them, and only then do the upgrade steps run, because
    /// those read PathHome and PathProjects. With silent set, the information messages are
    /// suppressed, but errors still go to ae.
    /// </summary>
    public void InitializeConfig(string sydanixIniPath, ConfigLoadHandler cl, AvaError ae, bool silent)
    {
        LastProjectsList = new List<string>();
        // Replacing the collection drops all existing profiles, so the paths set next land in a
        // new default profile.
        UppCollection = new UserPathProfileCollection();

        InitializePaths(cl);

        // Imports only when the INI file exists and has a "Projekte" key in the "pfade" section;
        // otherwise the registry-based defaults from InitializePaths stay.
        if (File.Exists(sydanixIniPath) && new IniFile(sydanixIniPath).KeyExists("Projekte", "pfade"))
        {
            IntializeAvaConfigFromSydanixIni(sydanixIniPath, ae);
            if (!silent)
                ae.OnError("AVA-Cfg-Datei", ErrorType.Information, "Konfiguration aus SYDANIX.ini wurde importiert!");
        }
        else
        {
            // On a new instance FirstLaunch is still DateTime.MinValue from the constructor, so
            // this notice only appears when a launch date was already recorded.
            if (!silent && FirstLaunch != DateTime.MinValue)
                ae.OnError("AVA-Cfg-Datei", ErrorType.Information,
                    "Keine Sydanix-Ini gefunden, Standardwerte wurden initialisiert!");
            // Raised only on this branch; the INI branch leaves cl.FolderInit unchanged.
            cl.FolderInit = true;
        }

        // Runs on both branches, so serial number, UI parameters and the upgraded fields are
        // settled whatever the source of the paths.
        InitializeRemainingValues(ae, cl);
    }

    /// <summary>
    ///     Testet ob alle Ordner existieren und erstellt alle fehlenden anhand der eigentlichen Config
    /// </summary>
    public void CreateMissingFolders(AvaError ae, bool firstLaunch)
    {
        CreateNotExistingDirectory(PathWork, ae, true);
        CreateNotExistingDirectory(PathHome, ae, firstLaunch);

        CreateNotExistingDirectory(PathArchive, ae, firstLaunch);
        CreateNotExistingDirectory(PathBKindex, ae, firstLaunch);
        CreateNotExistingDirectory(PathElements, ae, firstLaunch);
        CreateNotExistingDirectory(PathCompanies, ae, firstLaunch);
        CreateNotExistingDirectory(PathQuantityComputation, ae, firstLaunch);
        CreateNotExistingDirectory(PathPrices, ae, firstLaunch);
        CreateNotExistingDirectory(PathProjects, ae, firstLaunch);
        CreateNotExistingDirectory(PathResources, ae, firstLaunch);
        CreateNotExistingDirectory(PathSecHealth, ae, firstLaunch);
        CreateNotExistingDirectory(PathTexts, ae, firstLaunch);
        CreateNotExistingDirectory(PathTemplates, ae, firstLaunch);
        CreateNotExistingDirectory(PathWritings, ae, firstLaunch);
    }

    /// <summary>
    /// Compares the first two characters of the version text with the serial prefix. Example:
    /// Version(31, 4) gives "31.4", so a serial "AV30-..." returns true and "AV31-..." returns
    /// false. A version starting with any other digits, such as 29.0, returns false whatever the
    /// serial.
    /// </summary>
    public static bool IsSerialNumberDeprecated(Version v, string sn)
    {
        if (v.ToString().StartsWith("32") && !sn.StartsWith("AV32"))
            return true;

        if (v.ToString().StartsWith("31") && !sn.StartsWith("AV31"))
            return true;

        if (v.ToString().StartsWith("30") && !sn.StartsWith("AV30"))
            return true;

        return false;
    }

    /// <summary>
    /// Upgrade steps in ascending order; each `AvaRev &lt; n` block applies to data saved before
    /// revision n, and the blocks are cumulative. Example: AvaRev 9 skips the first steps and runs
    /// those for 10 through 17: AutoSaveMin 4, recent-list conversion, LastProjectCount 12, reset
    /// launch dates, new UserVariables, ImportOldElements and NewPosSuggestsEinheit true. A new
    /// step needs the next threshold and a higher final stamp.
    /// </summary>
    public void InitializeRemainingValues(AvaError ae, ConfigLoadHandler cl)
    {
        #region Rev 1

        if (AvaRev < 2) UiP = new ParamsUiMain();
        // The serial is read from the registry not only for old revisions but also whenever the
        // stored one is null or empty.
        if (AvaRev < 3 || string.IsNullOrEmpty(Seriennummer)) Seriennummer = cl.GetSeriennummerFromRegistry();
        if (AvaRev < 4)
        {
            LoadHardlock = false;
            LoadHardlockNetwork = false;
        }

        if (AvaRev < 5)
        {
            // Goes through the active profile's setter, then creates the folder without a warning.
            PathArchive = Path.Combine(PathHome, "Archiv");
            CreateNotExistingDirectory(PathArchive, ae, true);
            EnableProjectArchive = true;
        }

        if (AvaRev < 6) EnableMultipleProjectPaths = false;

        if (AvaRev < 7) IgnoredNews = new List<int>();

        #endregion

        #region Rev 2

        if (AvaRev < 8) UiP = new ParamsUiMain();

        #endregion

        #region Rev 3

        if (AvaRev < 10) AutoSaveMin = 4;

        #endregion

        #region Rev 4

        // Each entry is split at the first ordinal occurrence of Resources.IndentifierLv: the text
        // before it becomes Name, the text after it LeistungsverzeichnisName. Example: "P1" +
        // identifier + "LV2" gives Name "P1" and LV "LV2". Without the identifier the whole entry
        // is Name and the LV is empty. Records are appended to the current profile without a
        // duplicate check.
        if (AvaRev < 11)
        {
            foreach (var projectEntry in LastProjectsList)
            {
                var path = projectEntry;
                var lvName = "";
                var positionOfIdentifier = projectEntry.IndexOf(Resources.IndentifierLv, StringComparison.Ordinal);
                if (positionOfIdentifier != -1)
                {
                    lvName = projectEntry.Substring(positionOfIdentifier + Resources.IndentifierLv.Length);
                    path = projectEntry.Substring(0, positionOfIdentifier);
                }
                var projectName = new ProjectName
                {
                    AvaProjectPath = PathProjects,
                    LeistungsverzeichnisName = lvName,
                    Name = path
                };
                GetCurrentUserPathProfile().RecentProjects.Add(projectName);
            }
        }

        #endregion

        #region Rev 5

        if (AvaRev < 12) LastProjectCount = 12;

        #endregion

        #region Rev 6

        // Both launch dates go back to DateTime.MinValue, the value InitializeConfig treats as "no
        // launch recorded".
        if (AvaRev < 13)
        {
            FirstLaunch = DateTime.MinValue;
            MostRecentLaunch = DateTime.MinValue;
        }

        #endregion

        #region Rev 7

        if (AvaRev < 14) UserVariables = new VariableCollection();

        #endregion

        #region Rev 15

        if (AvaRev < 16) ImportOldElements = true;

        #endregion

        if (AvaRev < 17) NewPosSuggestsEinheit = true;

        // Must equal the highest threshold above minus one step, so a saved file isn't upgraded
        // twice.
        AvaRev = 17;
    }

    /// <summary>
    /// Baseline for new and deserialized instances. UppCollection, lists and collections are
    /// created here so that later code can use them without null checks until a load replaces them.
    /// </summary>
    private void InitalizeDefaultValues()
    {
        LastSelectedModul = ProgramModule.Ausschreibung;
        ReImportOldLbs = false;
        ImportOldElements = false;
        UiP = new ParamsUiMain();
        UiPSiGe = new ParamsUiSiGe();
        UppCollection = new UserPathProfileCollection();

        ExcelImportDataModels = new ExcelImportDataModelCollection();

        IgnoredNews = new List<int>();
        UserVariables = new VariableCollection();
        LoadHardlock = false;
        LoadHardlockNetwork = false;
        StandardDtrOutputLocation = StandardOutputPath.ProjectFolder;
        AutoSaveMin = 5;
        SaveTexteInOldFormat = false;
        SavePreistabellenInOldFormat = false;
        A2063AllowLocalOverridenPositions = false;
        AllowFreeStructure = false;
        EnableEditStandardPos = false;
        EnableEditStandardLb = false;
        EnableThirdPricepart = false;
        NewPosDefaultProjektpos = false;
        NewPosSuggestsEinheit = true;
        EhAntiSuperscript = false;
        FirstLaunch = DateTime.MinValue;
        MostRecentLaunch = DateTime.MinValue;
    }

    /// <summary>
    /// PathHome is set first because every other folder is a fixed subfolder of it. Each assignment
    /// goes through the Path* setters, so the values land in the active profile in normalized form.
    /// </summary>
    private void InitializePaths(ConfigLoadHandler cl)
    {
        PathHome = cl.GetHomePathFromRegistry();
        PathArchive = Path.Combine(PathHome, "Archiv");
        PathResources = Path.Combine(PathHome, "Ressourcen");
        PathBKindex = Path.Combine(PathHome, "BKIndex");
        PathElements = Path.Combine(PathHome, "Element");
        PathCompanies = Path.Combine(PathHome, "Firmen");
        PathQuantityComputation = Path.Combine(PathHome, "Massenberechnung");
        PathPrices = Path.Combine(PathHome, "Preise");
        PathProjects = Path.Combine(PathHome, "Projekte");
        PathWritings = Path.Combine(PathHome, "Schrift");
        PathSecHealth = Path.Combine(PathHome, "SiGe");
        PathTexts = Path.Combine(PathHome, "Texte");
        PathTemplates = Path.Combine(PathHome, "Vorlagen");
    }

    /// <summary>
    /// Nulling the selection makes the following Path* setters write into the default profile. For
    /// each key in the "pfade" section, a folder replaces the registry-based default only if it is
    /// readable and passes IsValidPath; otherwise the earlier value stays. Setting PathHome here
    /// does not recompute the folders already derived from the old home. Any exception is reported
    /// to ae as an error against the INI path.
    /// </summary>
    public void IntializePathsFromSydanixIni(string sydanixIniPath, AvaError ae)
    {
        try
        {
            SelectedUserPathProfile = null;

            var sydanixIni = new IniFile(sydanixIniPath);

            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "BKIndex"))) PathBKindex = GetPathFromSydanixIni(sydanixIni, "BKIndex");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "elemente")))
                PathElements = GetPathFromSydanixIni(sydanixIni, "elemente");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "firmen"))) PathCompanies = GetPathFromSydanixIni(sydanixIni, "firmen");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "Massenberechnung")))
                PathQuantityComputation = GetPathFromSydanixIni(sydanixIni, "Massenberechnung");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "Schrift"))) PathWritings = GetPathFromSydanixIni(sydanixIni, "Schrift");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "sige"))) PathSecHealth = GetPathFromSydanixIni(sydanixIni, "sige");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "programme"))) PathHome = GetPathFromSydanixIni(sydanixIni, "programme");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "texte"))) PathTexts = GetPathFromSydanixIni(sydanixIni, "texte");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "Projekte"))) PathProjects = GetPathFromSydanixIni(sydanixIni, "Projekte");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "Preise"))) PathPrices = GetPathFromSydanixIni(sydanixIni, "Preise");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "vorlagen"))) PathTemplates = GetPathFromSydanixIni(sydanixIni, "vorlagen");
            if (IsValidPath(GetPathFromSydanixIni(sydanixIni, "ressourcen")))
                PathResources = GetPathFromSydanixIni(sydanixIni, "ressourcen");
        }
        catch (Exception e)
        {
            ae.OnErrorFile(sydanixIniPath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Returns an empty string when the key is missing from "pfade" or
    /// FileHandler.TestFolderReadAccess rejects the folder; IsValidPath then treats that as
    /// invalid.
    /// </summary>
    private static string GetPathFromSydanixIni(IniFile sydanixIni, string key)
    {
        if (!sydanixIni.KeyExists(key, "pfade")) return "";
        var path = sydanixIni.Read(key, "pfade");
        if (FileHandler.TestFolderReadAccess(path))
            return path;
        return "";
    }

    /// <summary>
    /// Rejects null and empty text and any text for which constructing a FileInfo throws. The path
    /// need not exist, since the FileInfo is only built and never used.
    /// </summary>
    private static bool IsValidPath(string filePath)
    {
        if (String.IsNullOrEmpty(filePath)) return false;
        try
        {
            // ReSharper disable once NotAccessedVariable
            // ReSharper disable once UnusedVariable
            var fi = new FileInfo(filePath);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    ///     Für Legacy-Support: Versucht alle benötigte Werte aus der SYDANIX.ini zu laden
    /// </summary>
    /// <param name="sydanixIniPath"></param>
    /// <param name="ae"></param>
    private void IntializeAvaConfigFromSydanixIni(string sydanixIniPath, AvaError ae)
    {
        try
        {
            IntializePathsFromSydanixIni(sydanixIniPath, ae);
            if (!ae.IsSuccessful(true)) return;

            var sydanixIni = new IniFile(sydanixIniPath);

            if (sydanixIni.KeyExists("PROJEKT1", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT1", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT2", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT2", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT3", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT3", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT4", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT4", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT5", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT5", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT6", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT6", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT7", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT7", "sydanix"));
            if (sydanixIni.KeyExists("PROJEKT8", "sydanix")) InsertLatestProjectFromIni(sydanixIni.Read("PROJEKT8", "sydanix"));

            if (sydanixIni.KeyExists("FN0", "atext")) WsFormMain = sydanixIni.Read("FN0", "atext");
            if (sydanixIni.KeyExists("FN1", "atext")) WsFormLangtext = sydanixIni.Read("FN1", "atext");
            if (sydanixIni.KeyExists("FN3", "atext")) WsFormPosAuswahl = sydanixIni.Read("FN3", "atext");
            if (sydanixIni.KeyExists("FN6", "atext")) WsFormNeuePosition = sydanixIni.Read("FN6", "atext");
            if (sydanixIni.KeyExists("FN12", "atext")) WsFormPosOptionen = sydanixIni.Read("FN12", "atext");
            if (sydanixIni.KeyExists("FN29", "atext")) WsFormElementUebersicht = sydanixIni.Read("FN29", "atext");
            if (sydanixIni.KeyExists("FN30", "atext")) WsFormElementKorrektur = sydanixIni.Read("FN30", "atext");
        }
        catch (Exception e)
        {
            ae.OnErrorFile(sydanixIniPath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Empty values are ignored. If the project folder exists under PathProjects, the name of its
    /// first subfolder becomes the LV name. With no subfolder, FirstOrDefault gives null and
    /// Path.GetFileName returns null; a missing folder leaves the LV name empty. The entry is
    /// appended without a duplicate check or truncation.
    /// </summary>
    private void InsertLatestProjectFromIni(string value)
    {
        if (string.IsNullOrEmpty(value)) return;
        var projectPath = Path.Combine(PathProjects, value);
        var innerPath = "";
        if (Directory.Exists(projectPath))
        {
            innerPath = Path.GetFileName(Directory.GetDirectories(projectPath).FirstOrDefault());
        }

        var projectName = new ProjectName
        {
            AvaProjectPath = PathProjects,
            LeistungsverzeichnisName = innerPath,
            Name = value
        };
        GetCurrentUserPathProfile().RecentProjects.Add(projectName);
    }

    #endregion

    #region GUI-Method

    /// <summary>
    ///     Reihenfolge der LatestProjects aktualisieren
    /// </summary>
    public void ReorderLatestsProjects(ProjectName newestProject)
    {
        var list = GetCurrentUserPathProfile().RecentProjects;
        var posInList = list.FindIndex(p => p.ToString() == newestProject.ToString());
        if (posInList != 0)
        {
            if (posInList > 0) list.RemoveAt(posInList);
            list.Insert(0, newestProject);
        }

        if (list.Count > MaxRecentProjects)
            GetCurrentUserPathProfile().RecentProjects = list.Take(MaxRecentProjects).ToList();
    }

    /// <summary>
    ///     Form Location und Groesse in String speichern
    /// </summary>
    /// <param name="fo"></param>
    /// <param name="param"></param>
    public static void SaveFormLocationAndSize(Form fo, out string param)
    {
        var posX = fo.Location.X;
        var posY = fo.Location.Y;
        var sizeX = fo.Width;
        var sizeY = fo.Height;
        var maximized = 0;
        if (fo.WindowState == FormWindowState.Maximized) maximized = 1;
        param = $"{maximized},{posX},{sizeX},{posY},{sizeY}";
    }

    /// <summary>
    ///     Form Location und Groesse aus String laden
    /// </summary>
    /// <param name="fo"></param>
    /// <param name="param"></param>
    /// <param name="afterFormInit"></param>
    public static void LoadFormLocationAndSize(Form fo, ref string param, bool afterFormInit = true)
    {
        if (string.IsNullOrEmpty(param))
        {
            SaveFormLocationAndSize(fo, out param);
            return;
        }

        var substrings = param.Split(',');
        var retVal = Array.ConvertAll(substrings, int.Parse);
        for (var i = 0; i < retVal.Length; i++)
            if (retVal[i] < 0)
                retVal[i] = 0;
        fo.Location = new Point(retVal[1], retVal[3]);
        fo.Size = new Size(retVal[2], retVal[4]);
        if (retVal[0] == 1) fo.WindowState = FormWindowState.Maximized;
        if (!afterFormInit) fo.StartPosition = FormStartPosition.Manual;

        // If the top-left corner lies in no screen's working area, for example a layout saved on a
        // monitor that is now gone, the form is moved to (0, 0).
        if (!IsOnScreen(fo))
            fo.Location = new Point(0, 0);
    }

    /// <summary>
    ///     Splitter Locatation in String speichern
    /// </summary>
    /// <param name="sc"></param>
    /// <param name="param"></param>
    public static void SaveSplitterLocation(SplitContainer sc, out string param)
    {
        var splitterLoc = sc.SplitterDistance;
        param = splitterLoc.ToString();
    }

    /// <summary>
    ///     Splitter Locatation aus String laden
    /// </summary>
    /// <param name="sc"></param>
    /// <param name="param"></param>
    public static void LoadSplitterLocation(SplitContainer sc, ref string param)
    {
        if (string.IsNullOrEmpty(param))
        {
            SaveSplitterLocation(sc, out param);
            return;
        }

        sc.SplitterDistance = ConvertUtils.StringToInt(param);
    }

    /// <summary>
    ///     Pfad für Druckausgaben je nach Config zurückgeben
    /// </summary>
    /// <param name="projectPath"></param>
    /// <param name="pcc"></param>
    /// <returns></returns>
    public string GetStandardPrintOutputPath(string projectPath, ProjectConfigClass pcc)
    {
        var outputPath = projectPath;

        switch (StandardPrintOutputLocation)
        {
            case StandardOutputPath.ProjectFolder:
                outputPath = projectPath;
                break;
            case StandardOutputPath.Dokumente:
                outputPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                break;
            case StandardOutputPath.Custom:
                if (!string.IsNullOrEmpty(pcc.CustomPrintOutputPath))
                    outputPath = pcc.CustomPrintOutputPath;
                break;
        }

        return outputPath ?? "";
    }

    /// <summary>
    ///     Pfad für DTRs je nach Config zurückgeben
    /// </summary>
    /// <param name="projectOrLbPath"></param>
    /// <param name="pcc"></param>
    /// <returns></returns>
    public string GetStandardDtrOutputPath(string projectOrLbPath, ProjectConfigClass pcc)
    {
        var outputPath = projectOrLbPath;

        switch (StandardDtrOutputLocation)
        {
            case StandardOutputPath.ProjectFolder:
                outputPath = projectOrLbPath;
                break;
            case StandardOutputPath.Dokumente:
                outputPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                break;
            case StandardOutputPath.Custom:
                if (!string.IsNullOrEmpty(pcc.CustomDtrOutputPath))
                    outputPath = pcc.CustomDtrOutputPath;
                break;
        }

        return outputPath;
    }

    /// <summary>
    ///     Prüft ob das Formular innerhalb des Monitors ist
    /// </summary>
    /// <param name="form"></param>
    /// <returns></returns>
    private static bool IsOnScreen(Control form)
    {
        return Screen.AllScreens
            .Select(screen => new { screen, formTopLeft = new Point(form.Left, form.Top) })
            .Where(a => a.screen.WorkingArea.Contains(a.formTopLeft))
            .Select(a => a.screen).Any();
    }

    /// <summary>
    /// Null or empty paths and existing folders are skipped. A created folder is reported as a
    /// warning unless supressWarning is set. Any exception is reported as fatal with its message,
    /// and nothing is thrown to the caller.
    /// </summary>
    private static void CreateNotExistingDirectory(string path, AvaError ae, bool supressWarning = false)
    {
        try
        {
            if (string.IsNullOrEmpty(path)) return;
            if (Directory.Exists(path)) return;
            Directory.CreateDirectory(path);
            if (!supressWarning)
                ae.OnErrorFile(path, ErrorType.Warning, "Ordner existierte nicht und wurde erstellt!");
        }
        catch (Exception e)
        {
            ae.OnErrorFile(path, ErrorType.Fatal, e.Message);
        }
    }

    #endregion

    /// <summary>
    /// Compares the listed members one by one, using the nested objects' own IsEqual for UiP,
    /// UppCollection and ExcelImportDataModels. Members not listed, such as UserVariables, the
    /// launch dates and the Sl strings, don't affect the result; acc must not be null.
    /// </summary>
    public bool IsEqual(AvaConfigClass acc)
    {
        return GaebVersion == acc.GaebVersion &&
               LastSelectedModul == acc.LastSelectedModul &&
               UiP.IsEqual(acc.UiP) &&
               ReImportOldLbs == acc.ReImportOldLbs &&
               ImportOldElements == acc.ImportOldElements &&
               EhAntiSuperscript == acc.EhAntiSuperscript &&
               A2063AllowLocalOverridenPositions == acc.A2063AllowLocalOverridenPositions &&
               AllowFreeStructure == acc.AllowFreeStructure &&
               EnableEditStandardPos == acc.EnableEditStandardPos &&
               EnableEditStandardLb == acc.EnableEditStandardLb &&
               EnableThirdPricepart == acc.EnableThirdPricepart &&
               NewPosDefaultProjektpos == acc.NewPosDefaultProjektpos &&
               NewPosSuggestsEinheit == acc.NewPosSuggestsEinheit &&
               LastProjectCount == acc.LastProjectCount &&
               LoadHardlock == acc.LoadHardlock &&
               LoadHardlockNetwork == acc.LoadHardlockNetwork &&
               EnableProjectArchive == acc.EnableProjectArchive &&
               AllowTranslations == acc.AllowTranslations &&
               PathProgram == acc.PathProgram &&
               PathHome == acc.PathHome &&
               AutoSaveMin == acc.AutoSaveMin &&
               UppCollection.IsEqual(acc.UppCollection) &&
               ExcelImportDataModels.IsEqual(acc.ExcelImportDataModels) &&
               SelectedUserPathProfile == acc.SelectedUserPathProfile &&
               SaveTexteInOldFormat == acc.SaveTexteInOldFormat &&
               SavePreistabellenInOldFormat == acc.SavePreistabellenInOldFormat &&
               StandardDtrOutputLocation == acc.StandardDtrOutputLocation &&
               StandardPrintOutputLocation == acc.StandardPrintOutputLocation &&
               Seriennummer == acc.Seriennummer &&
               EnterSeriennummerOnNextLaunch == acc.EnterSeriennummerOnNextLaunch &&
               PrioritizeSeriennummerFromConfig == acc.PrioritizeSeriennummerFromConfig &&
               EnableBetaUpdate == acc.EnableBetaUpdate &&
               DisableDoubleBuffering == acc.DisableDoubleBuffering &&
               DisableBackgroundImagesFormMain == acc.DisableBackgroundImagesFormMain &&
               WsFormAkz == acc.WsFormAkz &&
               WsFormElementKorrektur == acc.WsFormElementKorrektur &&
               WsFormElementUebersicht == acc.WsFormElementUebersicht &&
               WsFormHauptgruppe == acc.WsFormHauptgruppe &&
               WsFormProjektdaten == acc.WsFormProjektdaten &&
               WsFormLangtext == acc.WsFormLangtext &&
               WsFormLanguageDefintion == acc.WsFormLanguageDefintion &&
               WsFormLeistungsbuchuebersicht == acc.WsFormLeistungsbuchuebersicht &&
               WsFormLeistungsteile == acc.WsFormLeistungsteile &&
               WsFormMain == acc.WsFormMain &&
               WsFormNeuePosition == acc.WsFormNeuePosition &&
               WsFormNeuePositionTranslation == acc.WsFormNeuePositionTranslation &&
               WsFormObergruppe == acc.WsFormObergruppe &&
               WsFormKgOverview == acc.WsFormKgOverview &&
               WsFormPosAdoption == acc.WsFormPosAdoption &&
               WsFormPosAuswahl == acc.WsFormPosAuswahl &&
               WsFormPosOptionen == acc.WsFormPosOptionen &&
               WsFormPreistabellenVerwaltung == acc.WsFormPreistabellenVerwaltung &&
               WsFormPrintPreview == acc.WsFormPrintPreview &&
               WsFormNachlassVerwaltung == acc.WsFormNachlassVerwaltung &&
               WsFormSpiegelAuswertung == acc.WsFormSpiegelAuswertung &&
               WsFormSpiegelPreiseingabe == acc.WsFormSpiegelPreiseingabe &&
               WsFormSpiegelKriterienDefinition == acc.WsFormSpiegelKriterienDefinition &&
               WsFormSpiegelKriterienLangtext == acc.WsFormSpiegelKriterienLangtext &&
               WsFormSpiegelKriterienPunkteeingabe == acc.WsFormSpiegelKriterienPunkteeingabe &&
               WsFormSuchen == acc.WsFormSuchen &&
               WsFormVarDef == acc.WsFormVarDef &&
               WsFormVarSpiegel == acc.WsFormVarSpiegel &&
               WsFormZzEingabe == acc.WsFormZzEingabe &&
               WsFormTaxEingabe == acc.WsFormTaxEingabe &&
               WsFormTextVariableEingabe == acc.WsFormTextVariableEingabe &&
               WsFormTranslation == acc.WsFormTranslation &&
               WsFormTranslationHgOg == acc.WsFormTranslationHgOg;
    }

    /// <summary>
    /// Distributes the values into three targets: install-wide data to sysCfg, behaviour settings
    /// to prgCfg, and window and splitter layouts to mchCfg. The targets' other members are not
    /// touched. Object values such as lists and collections are handed over by assignment.
    /// </summary>
    public void ToNewConfig(SystemConfig sysCfg, MachineConfig mchCfg, ProgramConfig prgCfg)
    {
        // System Config
        sysCfg.GaebVersion = GaebVersion;
        sysCfg.IgnoredNews = IgnoredNews;
        sysCfg.PathHome = PathHome;
        sysCfg.LoadHardlock = LoadHardlock;
        sysCfg.LoadHardlockNetwork = LoadHardlockNetwork;
        sysCfg.UppCollection = UppCollection;
        sysCfg.SelectedUserPathProfile = SelectedUserPathProfile;
        sysCfg.Seriennummer = Seriennummer;
        sysCfg.EnterSeriennummerOnNextLaunch = EnterSeriennummerOnNextLaunch;
        sysCfg.PrioritizeSeriennummerFromConfig = PrioritizeSeriennummerFromConfig;
        sysCfg.FirstLaunch = FirstLaunch;
        sysCfg.FirstLaunch32 = FirstLaunch32;
        sysCfg.MostRecentLaunch = MostRecentLaunch;
        sysCfg.CreatedByLicInstaller = CreatedByLicInstaller;

        // Program Config
        prgCfg.UiP = UiP;
        prgCfg.EhAntiSuperscript = EhAntiSuperscript;
        // The boolean flag becomes a two-valued choice: true maps to Always and false to
        // Deactivated.
        prgCfg.A2063PositionOverriding =
            A2063AllowLocalOverridenPositions
                ? A2063PosOverride.Always
                : A2063PosOverride.Deactivated;
        prgCfg.AllowFreeStructure = AllowFreeStructure;
        prgCfg.EnableEditStandardPos = EnableEditStandardPos;
        prgCfg.EnableEditStandardLb = EnableEditStandardLb;
        prgCfg.NewPosDefaultProjektpos = NewPosDefaultProjektpos;
        prgCfg.NewPosSuggestsEinheit = NewPosSuggestsEinheit;
        prgCfg.EnableProjectArchive = EnableProjectArchive;
        prgCfg.AllowTranslations = AllowTranslations;
        prgCfg.AutoSaveMin = AutoSaveMin;
        prgCfg.UserVariables = UserVariables;
        prgCfg.ExcelImportDataModels = ExcelImportDataModels;
        prgCfg.SaveTexteInOldFormat = SaveTexteInOldFormat;
        prgCfg.SavePreistabellenInOldFormat = SavePreistabellenInOldFormat;
        prgCfg.EnableBetaUpdate = EnableBetaUpdate;
        prgCfg.DisableBackgroundImagesFormMain = DisableBackgroundImagesFormMain;

        // Machine Config
        mchCfg.LastSelectedModul = LastSelectedModul;
        mchCfg.WsFormAkz = WsFormAkz;
        mchCfg.WsFormContactDbMain = WsFormContactDbMain;
        mchCfg.WsFormContactDbSelectContact = WsFormContactDbSelectContact;
        mchCfg.WsFormCurrencyDefinition = WsFormCurrencyDefinition;
        mchCfg.WsFormElementKorrektur = WsFormElementKorrektur;
        mchCfg.WsFormElementBrowser = WsFormElementBrowser;
        mchCfg.WsFormElementFreeFormula = WsFormElementFreeFormula;
        mchCfg.WsFormElementUebersicht = WsFormElementUebersicht;
        mchCfg.WsFormGewerke = WsFormGewerke;
        mchCfg.WsFormHauptgruppe = WsFormHauptgruppe;
        mchCfg.WsFormProjektdaten = WsFormProjektdaten;
        mchCfg.WsFormLangtext = WsFormLangtext;
        mchCfg.WsFormLanguageDefinition = WsFormLanguageDefintion;
        mchCfg.WsFormLeistungsbuchOverview = WsFormLeistungsbuchuebersicht;
        mchCfg.WsFormLeistungsteile = WsFormLeistungsteile;
        mchCfg.WsFormMain = WsFormMain;
        mchCfg.WsFormNeuePosition = WsFormNeuePosition;
        mchCfg.WsFormNeuePositionTranslation = WsFormNeuePositionTranslation;
        mchCfg.WsFormObergruppe = WsFormObergruppe;
        mchCfg.WsFormKgOverview = WsFormKgOverview;
        mchCfg.WsFormKgFile = WsFormKgFile;
        mchCfg.WsFormNachlassVerwaltung = WsFormNachlassVerwaltung;
        mchCfg.WsFormPosAdoption = WsFormPosAdoption;
        mchCfg.WsFormPosAuswahl = WsFormPosAuswahl;
        mchCfg.WsFormPosOptionen = WsFormPosOptionen;
        mchCfg.WsFormPreisHistory = WsFormPreisHistory;
        mchCfg.WsFormPreisHistoryEntry = WsFormPreisHistoryEntry;
        mchCfg.WsFormPreistabelle = WsFormPreistabelle;
        mchCfg.WsFormPreistabellenVerwaltung = WsFormPreistabellenVerwaltung;
        mchCfg.WsFormPreisumrechnung = WsFormPreisumrechnung;
        mchCfg.WsFormPrintPreview = WsFormPrintPreview;
        mchCfg.WsFormResourceFiles = WsFormResourceFiles;
        mchCfg.WsFormSeitenumbruch = WsFormSeitenumbruch;
        mchCfg.WsFormSpiegelAuswertung = WsFormSpiegelAuswertung;
        mchCfg.WsFormSpiegelPreiseingabe = WsFormSpiegelPreiseingabe;
        mchCfg.WsFormSpiegelKriterienDefinition = WsFormSpiegelKriterienDefinition;
        mchCfg.WsFormSpiegelKriterienLangtext = WsFormSpiegelKriterienLangtext;
        mchCfg.WsFormSpiegelKriterienPunkteeingabe = WsFormSpiegelKriterienPunkteeingabe;
        mchCfg.WsFormSuchen = WsFormSuchen;
        mchCfg.WsFormTranslation = WsFormTranslation;
        mchCfg.WsFormTranslationHgOg = WsFormTranslationHgOg;
        mchCfg.WsFormTranslationPrintTexts = WsFormTranslationPrintTexts;
        mchCfg.WsFormVarDef = WsFormVarDef;
        mchCfg.WsFormVarZus = WsFormVarZus;
        mchCfg.WsFormVarSpiegel = WsFormVarSpiegel;
        mchCfg.WsFormZzEingabe = WsFormZzEingabe;
        mchCfg.WsFormTaxEingabe = WsFormTaxEingabe;
        mchCfg.WsFormTextVariableEingabe = WsFormTextVariableEingabe;
        mchCfg.WsFormLvExport = WsFormLvExport;
        mchCfg.WsFormLeistungsbuch = WsFormLeistungsbuch;
        mchCfg.WsFormBauzeitplan = WsFormBauzeitplan;
        mchCfg.WsFormKennwertParameter = WsFormKennwertParameter;
        mchCfg.WsFormSiGe = WsFormSiGe;
        mchCfg.SlFormPosSelection = SlFormPosSelection;
        mchCfg.SlFormElementNew = SlFormElementNew;
        mchCfg.SlFormNachlassVerwaltung = SlFormNachlassVerwaltung;

    }
}
