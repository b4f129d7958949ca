/*
 * Holds per-user system settings (serial number state, launch timestamps, licence and hardlock
 * switches, server paths and a set of per-user path profiles) and loads them from an XML file. The
 * Path* properties store nothing on the class: each access goes through GetCurrentUserPathProfile,
 * which picks the profile named by SelectedUserPathProfile in UppCollection and adds one when it
 * is missing. InitializeConfig fills default folders below the registry home path, optionally
 * overrides them from a legacy ABIS.ini, flags folder setup on the ConfigLoadHandler and ends with
 * InitRemainingValues. InitGlobalPaths then publishes the paths to the static Globals and
 * KalkGlobals, and CreateMissingFolders creates them on disk. SystemConfigLoader walks the root
 * elements of the file in order and writes each known node into a fresh SystemConfig.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Config.Datatypes.UserPathProfile;

namespace LanbeVio.Config;

/// <summary>
/// Konfigurationsdatei zum Einstellen benutzerspezifischer Parameter.
/// </summary>
[Serializable]
public class SystemConfig : ConfigClass
{
    /// <summary>
    /// Programm-Seriennummer
    /// </summary>
    public string Seriennummer = "";

    /// <summary>
    /// Einstellung, dass der Nutzer beim nächsten Programmstart seine Seriennummer eingeben muss.
    /// </summary>
    public bool EnterSeriennummerOnNextLaunch = false;

    /// <summary>
    /// Einstellung, dass die Seriennummer aus der Konfiguration Vorrang vor der Seriennummer aus der Registry hat.
    /// </summary>
    public bool PrioritizeSeriennummerFromConfig = false;

    /// <summary>
    /// Erster Aufruf des Programms
    /// </summary>
    public DateTime FirstLaunch = DateTime.MinValue;

    public DateTime FirstLaunch32 = DateTime.MinValue;

    /// <summary>
    /// Letzter Aufruf des Programms
    /// </summary>
    public DateTime MostRecentLaunch = DateTime.MinValue;

    /// <summary>
    /// Die aktuelle Konfigurationsdatei wurde von LockInstaller erstellt.
    /// </summary>
    public bool CreatedByLicInstaller = false;

    /// <summary>
    /// Einstellung, ob der Hardlock geladen werden soll.
    /// </summary>
    public bool LoadHardlock = false;

    /// <summary>
    /// Einstellung, ob der Netzwerk-Hardlock gesucht werden soll.
    /// </summary>
    public bool LoadHardlockNetwork = false;

    /// <summary>
    /// Einstellung, ob das Programm vor dem Start auf einem anderen Pfad aktualisiert werden soll.
    /// </summary>
    public bool UseRemoteSync = false;

    /// <summary>
    /// Standard beim Starten der Programmkopie
    /// </summary>
    public bool StartProgramCopyAsAdmin = true;

    /// <summary>
    /// Pfad auf dem sich die neue Programmversion befindet.
    /// </summary>
    public string RemoteProgramPath = "";

    /// <summary>
    /// Server-Pfad des Projekt-Ordners
    /// </summary>
    public string RemoteProjectPath = "";

    /// <summary>
    /// Server-Pfad des Texte-Ordners
    /// </summary>
    public string RemoteTextePath = "";

    /// <summary>
    /// Server-Pfad des BkIndex-Ordners
    /// </summary>
    public string RemoteBkIndexPath = "";

    /// <summary>
    /// Ignorierte News
    /// </summary>
    public List<int> IgnoredNews = new();

    /// <summary>
    /// Benutzerspezifische Pfade
    /// </summary>
    public UserPathProfileCollection UppCollection = new();

    /// <summary>
    /// Key of the active entry in UppCollection. A null key becomes the empty string on the next
    /// profile lookup, and a key not present in the collection makes lookups use the empty-string
    /// key instead.
    /// </summary>
    public string? SelectedUserPathProfile;

    /// <summary>
    /// Installationspfad des Programms nach alter Konvention
    /// </summary>
    public string? PathHome;

    /// <summary>
    /// Einstellung, ob das GAEB-Menü im Legacy-Style angezeigt werden soll.
    /// </summary>
    public bool GaebVersion;

    /// <summary>
    /// Einstellung, ob die lokale Hilfe-Datei geladen werden soll.
    /// </summary>
    public bool UseLocalHelp;

    /// <summary>
    /// Version der Hilfe-Datei (nicht genutzt)
    /// </summary>
    public int HelpRevision;

    /// <summary>
    /// Für Erweitert-Chip nutzt die Kundennummer, die aktuell aber als Bekannt-Option fungiert.
    /// </summary>
    public int KundenNummer;

    /// <summary>
    /// ID der lizensierten SpezialVersion
    /// </summary>
    public int LicenseId;

    /// <summary>
    /// Option die alte Config zu ignorieren.
    /// </summary>
    public bool IgnoreOldIni;
    public bool PendingUpdateRollback;

    /// <summary>
    /// SpezialVersion aus der Registry
    /// </summary>
    public string? SpecialVersion;

    /// <summary>
    /// Installationspfad des Programms
    /// </summary>
    public string? PathProgram;

    /// <summary>
    /// Archiv-Ordner des aktuellen Profils.
    /// </summary>
    public string PathArchive
    {
        // Like every Path* property below, this resolves the current profile on each get and set,
        // so the value follows whatever SelectedUserPathProfile names at that moment. A set may
        // first add a profile to UppCollection and stores the value after NormalizeFilepath.
        get => GetCurrentUserPathProfile().PathArchive;
        set => GetCurrentUserPathProfile().PathArchive = value.NormalizeFilepath();
    }

    /// <summary>
    /// BKIndex-Ordner des aktuellen Profils.
    /// </summary>
    public string PathBKindex
    {
        get => GetCurrentUserPathProfile().PathBKindex;
        set => GetCurrentUserPathProfile().PathBKindex = value.NormalizeFilepath();
    }

    /// <summary>
    /// Firmen-Ordner des aktuellen Profils.
    /// </summary>
    public string PathCompanies
    {
        get => GetCurrentUserPathProfile().PathCompanies;
        set => GetCurrentUserPathProfile().PathCompanies = value.NormalizeFilepath();
    }

    /// <summary>
    /// Elemente-Ordner des aktuellen Profils.
    /// </summary>
    public string PathElements
    {
        get => GetCurrentUserPathProfile().PathElements;
        set => GetCurrentUserPathProfile().PathElements = value.NormalizeFilepath();
    }

    /// <summary>
    /// Preise-Ordner des aktuellen Profils.
    /// </summary>
    public string PathPrices
    {
        get => GetCurrentUserPathProfile().PathPrices;
        set => GetCurrentUserPathProfile().PathPrices = value.NormalizeFilepath();
    }

    /// <summary>
    /// Projekte-Ordner des aktuellen Profils.
    /// </summary>
    public string PathProjects
    {
        get => GetCurrentUserPathProfile().PathProjects;
        set => GetCurrentUserPathProfile().PathProjects = value.NormalizeFilepath();
    }

    /// <summary>
    /// 3D-Massen-Ordner des aktuellen Profils.
    /// </summary>
    public string Path3dMassen
    {
        // Stored in the profile as PathQuantityComputation, which is also the node name read
        // inside a UserPathProfile element, while the top-level XML node is named Path3dMassen.
        get => GetCurrentUserPathProfile().PathQuantityComputation;
        set => GetCurrentUserPathProfile().PathQuantityComputation = value.NormalizeFilepath();
    }

    /// <summary>
    /// Ressourcen-Ordner des aktuellen Profils.
    /// </summary>
    public string PathResources
    {
        get => GetCurrentUserPathProfile().PathResources;
        set => GetCurrentUserPathProfile().PathResources = value.NormalizeFilepath();
    }

    /// <summary>
    /// SiGe-Ordner des aktuellen Profils.
    /// </summary>
    public string PathSiGe
    {
        // Stored in the profile as PathSecHealth; the top-level XML node is PathSiGe, the
        // profile-level node PathSecHealth.
        get => GetCurrentUserPathProfile().PathSecHealth;
        set => GetCurrentUserPathProfile().PathSecHealth = value.NormalizeFilepath();
    }

    /// <summary>
    /// Vorlage-Ordner des aktuellen Profils.
    /// </summary>
    public string PathTemplates
    {
        get => GetCurrentUserPathProfile().PathTemplates;
        set => GetCurrentUserPathProfile().PathTemplates = value.NormalizeFilepath();
    }

    /// <summary>
    /// Textbaustein-Ordner des aktuellen Profils.
    /// </summary>
    public string PathTexts
    {
        get => GetCurrentUserPathProfile().PathTexts;
        set => GetCurrentUserPathProfile().PathTexts = value.NormalizeFilepath();
    }

    /// <summary>
    /// Kalkulations-Ordner des aktuellen Profils.
    /// </summary>
    public string PathCalculation
    {
        get => GetCurrentUserPathProfile().PathCalculation;
        set => GetCurrentUserPathProfile().PathCalculation = value.NormalizeFilepath();
    }

    /// <summary>
    /// Ordner der des aktuellen Profils, der für Schriftdateien hinterlegt ist.
    /// </summary>
    public string PathWritings
    {
        get => GetCurrentUserPathProfile().PathWritings;
        set => GetCurrentUserPathProfile().PathWritings = value.NormalizeFilepath();
    }
    
    /// <summary>
    /// Pfad zur eigenen-Wörterbuch-Datei
    /// </summary>
    public string PathUserDictionary => Path.Combine(PathResources, "user-dictionary.txt");

    /// <summary>
    /// Sets the same values as the field initialisers, except SpecialVersion, which becomes an
    /// empty string here instead of null. UppCollection and IgnoredNews get new empty instances.
    /// </summary>
    public SystemConfig()
    {
        Seriennummer = "";
        EnterSeriennummerOnNextLaunch = false;
        PrioritizeSeriennummerFromConfig = false;
        FirstLaunch = DateTime.MinValue;
        FirstLaunch32 = DateTime.MinValue;
        MostRecentLaunch = DateTime.MinValue;
        CreatedByLicInstaller = false;
        LoadHardlock = false;
        LoadHardlockNetwork = false;
        UseRemoteSync = false;
        StartProgramCopyAsAdmin = true;
        RemoteProgramPath = "";
        RemoteProjectPath = "";
        RemoteTextePath = "";
        RemoteBkIndexPath = "";
        UppCollection = new UserPathProfileCollection();
        IgnoredNews = new List<int>();
        UseLocalHelp = false;
        HelpRevision = 0;
        KundenNummer = 0;
        LicenseId = 0;
        IgnoreOldIni = false;
        SpecialVersion = "";
    }

    /// <summary>
    /// Copies each listed field of sc. IgnoredNews gets its own list through ToList, so adding or
    /// removing entries in one config does not show in the other; the profile collection is taken
    /// from ItemCopy and cast back.
    /// </summary>
    public SystemConfig(SystemConfig sc)
    {
        Seriennummer = sc.Seriennummer;
        EnterSeriennummerOnNextLaunch = sc.EnterSeriennummerOnNextLaunch;
        PrioritizeSeriennummerFromConfig = sc.PrioritizeSeriennummerFromConfig;
        FirstLaunch = sc.FirstLaunch;
        FirstLaunch32 = sc.FirstLaunch32;
        MostRecentLaunch = sc.MostRecentLaunch;
        CreatedByLicInstaller = sc.CreatedByLicInstaller;
        LoadHardlock = sc.LoadHardlock;
        LoadHardlockNetwork = sc.LoadHardlockNetwork;
        UseRemoteSync = sc.UseRemoteSync;
        StartProgramCopyAsAdmin = sc.StartProgramCopyAsAdmin;
        RemoteProgramPath = sc.RemoteProgramPath;
        RemoteProjectPath = sc.RemoteProjectPath;
        RemoteTextePath = sc.RemoteTextePath;
        RemoteBkIndexPath = sc.RemoteBkIndexPath;
        IgnoredNews = sc.IgnoredNews.ToList();
        UppCollection = (UserPathProfileCollection)sc.UppCollection.ItemCopy();
        SelectedUserPathProfile = sc.SelectedUserPathProfile;
        PathHome = sc.PathHome;
        GaebVersion = sc.GaebVersion;
        UseLocalHelp = sc.UseLocalHelp;
        HelpRevision = sc.HelpRevision;
        KundenNummer = sc.KundenNummer;
        LicenseId = sc.LicenseId;
        IgnoreOldIni = sc.IgnoreOldIni;
        SpecialVersion = sc.SpecialVersion;
        PathProgram = sc.PathProgram;
    }

    /// <summary>
    /// Gibt das Benutzerprofil zurück, welches als aktuell augewählt ist.
    /// Uneingerichtete Profile werden bei Aufruf autiomatisch initialisiert.
    /// </summary>
    /// <returns>Benutzerspezifisches Pfadprofil</returns>
    public UserPathProfile GetCurrentUserPathProfile()
    {
        // Turns a null key into the empty string so that the Contains and index lookups below get
        // a non-null key.
        SelectedUserPathProfile ??= string.Empty;
        // Without a collection, a new profile is returned that belongs to nothing, so values set
        // through the Path* properties in that state are not kept on this config.
        if (UppCollection == null) return new UserPathProfile();
        
        // When the selected key is not in the collection, a default profile is added. Whether that
        // makes the key findable depends on the new profile's name, which is why the return below
        // checks Contains again.
        if (!UppCollection.Contains(SelectedUserPathProfile))
            UppCollection.Add(new UserPathProfile());

        // Uses the selected key if the collection holds it and the empty-string key otherwise. For
        // example, with SelectedUserPathProfile "Büro" still missing after the add above, the
        // profile stored under the empty key is returned.
        return UppCollection[SelectedUserPathProfile == null || !UppCollection.Contains(SelectedUserPathProfile) ? string.Empty : SelectedUserPathProfile];
    }

    /// <summary>
    /// Builds the path of a file in the Resources folder below the application's base directory,
    /// e.g. "x.txt" gives BaseDirectory\Resources\x.txt. The file's existence is not checked.
    /// </summary>
    public static string GetResSourcePath(string fileName)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources", fileName);
    }

    /// <summary>
    /// Initialisiert alle Konfigurationsvariablen, die dem SystemConfig zugeordnet sind.
    /// </summary>
    /// <param name="abisIniPath">Pfad der ABIS.ini (Legacy)</param>
    /// <param name="silent">Fehlermeldungen unterdrücken</param>
    public void InitializeConfig(string abisIniPath, ConfigLoadHandler cl, AvaError ae, bool silent)
    {
        // Starts from an empty collection, so profiles loaded earlier are dropped and the defaults
        // below go into the profile that GetCurrentUserPathProfile adds.
        UppCollection = new UserPathProfileCollection();
        // Defaults are set first, so any key the ABIS.ini lacks, or whose folder cannot be read,
        // keeps its folder below the home path.
        InitializePaths(cl);

        // The ini is used only when the file exists and its pfade section contains a Projekte key.
        // A null path skips the check without touching the file system.
        if (abisIniPath != null && File.Exists(abisIniPath) && new IniFile(abisIniPath).KeyExists("Projekte", "pfade"))
        {
            InitializePathsFromAbisIni(abisIniPath, ae);
            if (!silent)
                ae.OnError("System-Cfg-Datei", ErrorType.Information, "Konfiguration aus ABIS.ini wurde importiert!");
        }
        else if (!silent && FirstLaunch != DateTime.MinValue)
        {
            // This notice appears only when silent is false and FirstLaunch has been set, so a
            // config whose FirstLaunch is still DateTime.MinValue gets no message.
            ae.OnError("System-Cfg-Datei", ErrorType.Information, "Keine Abis-Ini gefunden, Standardwerte wurden initialisiert!");
        }

        // Set whether or not the ini was used, so the loader knows folder initialisation has run.
        cl.FolderInit = true;

        // Runs last, so it only fills in what the steps above left unset and then stamps the
        // config version.
        InitRemainingValues();
    }

    /// <summary>
    /// Aktualisiert die globalen statischen Pfade des Programms. Muss aufgerufen werden, sollten Pfade geändert werden.
    /// </summary>
    public void InitGlobalPaths()
    {
        // Each getter resolves the current profile, so the values published here are those of the
        // profile selected at call time. PathWritings is not among the copied values.
        Globals.PathArchive = PathArchive;
        Globals.PathBkIndex = PathBKindex;
        Globals.PathCompanies = PathCompanies;
        Globals.PathElements = PathElements;
        Globals.PathPrices = PathPrices;
        Globals.PathProjects = PathProjects;
        Globals.Path3dMassen = Path3dMassen;
        Globals.PathResources = PathResources;
        Globals.PathSiGe = PathSiGe;
        Globals.PathTemplates = PathTemplates;
        Globals.PathCalculation = PathCalculation;
        Globals.PathTexts = PathTexts;

        // The calculation subfolders are derived from PathCalculation, e.g. D:\Home\Kalkulation
        // gives D:\Home\Kalkulation\K2. KalkGlobals only follows a change of PathCalculation after
        // this method runs again.
        KalkGlobals.PathCalcK2 = Path.Combine(PathCalculation, "K2");
        KalkGlobals.PathCalcK3 = Path.Combine(PathCalculation, "K3");
        KalkGlobals.PathCalcK4 = Path.Combine(PathCalculation, "K4");
        KalkGlobals.PathCalcK6 = Path.Combine(PathCalculation, "K6");
        KalkGlobals.PathCalcK7 = Path.Combine(PathCalculation, "K7");
        KalkGlobals.PathCalcBm = Path.Combine(PathCalculation, "Bm");
    }

    /// <summary>
    /// Initialisiert alle noch nicht initialisierten Variablen
    /// </summary>
    public void InitRemainingValues()
    {
        // Assigns only when the current profile's calculation folder is null, using the
        // Kalkulation folder below PathHome.
        PathCalculation ??= Path.Combine(PathHome, "Kalkulation");
        // Stamps version 2, the same number SystemConfigLoader.GetVersion returns.
        Version = 2;
    }

    public void CreateMissingFolders(AvaError ae, bool firstLaunch)
    {
        // The work folder is always created without a warning. The remaining folders warn only
        // when firstLaunch is false, so on a first start creating them produces no messages.
        CreateNotExistingDirectory(Globals.PathWork, ae, true);
        CreateNotExistingDirectory(PathHome, ae, firstLaunch);

        CreateNotExistingDirectory(Globals.PathBackup, ae, firstLaunch);  // Backup
        CreateNotExistingDirectory(PathArchive, ae, firstLaunch);

        // The BKindex, Elements, Massenberechnung, Preise, Vorlagen, Kalkulation and Schrift
        // folders are created only when the running product is Ava. The other folders are created
        // for every product.
        if (ProductConfig.Instance.Program == DataControl.ProgramCore.Ava)
        {
            CreateNotExistingDirectory(PathBKindex, ae, firstLaunch);
            CreateNotExistingDirectory(PathElements, ae, firstLaunch);
        }

        CreateNotExistingDirectory(PathCompanies, ae, firstLaunch);

        if (ProductConfig.Instance.Program == DataControl.ProgramCore.Ava)
        {
            CreateNotExistingDirectory(Path3dMassen, ae, firstLaunch);
            CreateNotExistingDirectory(PathPrices, ae, firstLaunch);
        }

        CreateNotExistingDirectory(PathProjects, ae, firstLaunch);
        CreateNotExistingDirectory(PathResources, ae, firstLaunch);
        CreateNotExistingDirectory(PathSiGe, ae, firstLaunch);
        CreateNotExistingDirectory(PathTexts, ae, firstLaunch);

        if (ProductConfig.Instance.Program == DataControl.ProgramCore.Ava)
        {
            CreateNotExistingDirectory(PathTemplates, ae, firstLaunch);
            CreateNotExistingDirectory(PathCalculation, ae, firstLaunch);
            CreateNotExistingDirectory(PathWritings, ae, firstLaunch);
        }
    }

    /// <summary>
    /// Decides which serial number to keep and whether the user must enter a new one on this start.
    /// </summary>
    public void CheckForDeprecatedSerialNumber(DataControl dc, ConfigLoadHandler cl)
    {
        // Takes the registry number in two cases. One is when the registry number fits the current
        // major version and the config number is not set to take priority. The other is when the
        // current number fails the validity check. Both flags are read from dc.ConfigSys, not from
        // this instance.
        if ((!IsSerialNumberDeprecated(DataControl.Version, cl.GetSeriennummerFromRegistry()) &&
             !dc.ConfigSys.PrioritizeSeriennummerFromConfig) ||
            !Schutz.SchutzHandler.IsSerienNumberValid(Seriennummer))
        {
            Seriennummer = cl.GetSeriennummerFromRegistry();
        }

        // Marks the number for re-entry when the next-launch option is set or when the number kept
        // above does not match the major version. For example, a number with "11" at index 2–3
        // under program version 12 is marked.
        cl.SerialNumberDeprecated = dc.ConfigSys.EnterSeriennummerOnNextLaunch ||
                                    IsSerialNumberDeprecated(DataControl.Version, Seriennummer);
    }

    /// <summary>
    /// Vergleicht die Version der Seriennummer mit der Haupt-Version des aktuellen Programms.
    /// </summary>
    /// <param name="v">Versionsnummer des Programms</param>
    /// <param name="sn">Die unbestätigte Seriennummer</param>
    /// <returns>Der Rückgabewert besagt, ob diese Service-Nummer für diese Programmversion verwendet werden kann (True = NICHT verwendbar). Bei zu kurzer oder nicht lesbarer Nummer wird true zurückgegeben</returns>
    public static bool IsSerialNumberDeprecated(Version v, string sn)
    {
        // Numbers shorter than five characters count as deprecated, which also keeps the
        // two-character slice below in range.
        if (sn.Length < 5) return true;
        // The characters at index 2 and 3 carry the version: "AB12CD" gives 12. Anything that does
        // not parse as an integer counts as deprecated.
        if (!int.TryParse(sn.AsSpan(2, 2), out var snVersion)) return true;
        // Only the major version is compared. With snVersion 12, programs 12.0 and 12.5 accept the
        // number and 13.0 rejects it.
        if (v.Major != snVersion) return true;
        return false;
    }

    /// <summary>
    /// Overrides the current profile's folders, and PathHome, with entries from the pfade section
    /// of a legacy ini.
    /// </summary>
    public void InitializePathsFromAbisIni(string abisIniPath, AvaError ae)
    {
        try
        {
            // Clearing the selection makes every setter below resolve its profile through the
            // empty-string key, adding a profile if needed.
            SelectedUserPathProfile = null;
            var abisIni = new IniFile(abisIniPath);
            // Each key is read twice, once to validate and once to assign. A key that is missing,
            // or that names a folder without read access, yields an empty string, which
            // IsValidPath rejects, so the default stays.
            if (IsValidPath(GetPathFromAbisIni(abisIni, "BKIndex")))
                PathBKindex = GetPathFromAbisIni(abisIni, "BKIndex");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "elemente")))
                PathElements = GetPathFromAbisIni(abisIni, "elemente");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "firmen")))
                PathCompanies = GetPathFromAbisIni(abisIni, "firmen");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "Massenberechnung")))
                Path3dMassen = GetPathFromAbisIni(abisIni, "Massenberechnung");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "Schrift")))
                PathWritings = GetPathFromAbisIni(abisIni, "Schrift");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "sige")))
                PathSiGe = GetPathFromAbisIni(abisIni, "sige");

            // PathHome is a plain field, not part of any profile, and takes its value from the
            // programme key.
            if (IsValidPath(GetPathFromAbisIni(abisIni, "programme")))
                PathHome = GetPathFromAbisIni(abisIni, "programme");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "texte")))
                PathTexts = GetPathFromAbisIni(abisIni, "texte");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "Projekte")))
                PathProjects = GetPathFromAbisIni(abisIni, "Projekte");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "Preise")))
                PathPrices = GetPathFromAbisIni(abisIni, "Preise");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "vorlagen")))
                PathTemplates = GetPathFromAbisIni(abisIni, "vorlagen");

            if (IsValidPath(GetPathFromAbisIni(abisIni, "ressourcen")))
                PathResources = GetPathFromAbisIni(abisIni, "ressourcen");
        }
        catch (Exception e)
        {
            // Any exception ends the import at the failing key. Folders assigned before it keep
            // their new values, and the error is reported against the ini path.
            ae.OnErrorFile(abisIniPath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Derives every profile folder from the registry home path, e.g. home D:\Home gives
    /// D:\Home\Archiv, D:\Home\Ressourcen and so on.
    /// </summary>
    private void InitializePaths(ConfigLoadHandler cl)
    {
        PathHome = cl.GetHomePathFromRegistry();
        PathArchive = Path.Combine(PathHome, "Archiv");
        PathResources = Path.Combine(PathHome, "Ressourcen");
        PathBKindex = Path.Combine(PathHome, "BKIndex");
        PathElements = Path.Combine(PathHome, "Elemente");
        PathCompanies = Path.Combine(PathHome, "Firmen");
        Path3dMassen = Path.Combine(PathHome, "Massenberechnung");
        PathPrices = Path.Combine(PathHome, "Preise");
        PathProjects = Path.Combine(PathHome, "Projekte");
        PathWritings = Path.Combine(PathHome, "Schrift");
        PathSiGe = Path.Combine(PathHome, "SiGe");
        PathTexts = Path.Combine(PathHome, "Texte");
        PathTemplates = Path.Combine(PathHome, "Vorlagen");
        PathCalculation = Path.Combine(PathHome, "Kalkulation");
    }


    /// <summary>
    /// Returns the stored value only when the key exists in the pfade section and
    /// FileHandler.TestFolderReadAccess accepts it. In both other branches it returns an empty
    /// string.
    /// </summary>
    private static string? GetPathFromAbisIni(IniFile abisIni, string key)
    {
        if (!abisIni.KeyExists(key, "pfade"))
            return "";

        var path = abisIni.Read(key, "pfade");
        if (FileHandler.TestFolderReadAccess(path)) return path;

        return "";
    }

    /// <summary>
    /// Null or empty paths and existing folders are skipped without a message. A failure to create
    /// the folder is reported as Fatal and not rethrown, so the caller goes on with the next
    /// folder.
    /// </summary>
    private static void CreateNotExistingDirectory(string? path, AvaError ae, bool suppressWarning = false)
    {
        try
        {
            if (string.IsNullOrEmpty(path) || Directory.Exists(path)) return;
            Directory.CreateDirectory(path);
            if (!suppressWarning) ae.OnErrorFile(path, ErrorType.Warning, "Ordner existierte nicht und wurde erstellt!");
        }
        catch (Exception ex)
        {
            ae.OnErrorFile(path, ErrorType.Fatal, ex.Message);
        }
    }

    /// <summary>
    /// Testet, ob die Pfadeinstellungen aus der ABIS.ini gültig sind.
    /// </summary>
    private static bool IsValidPath(string? path)
    {
        try
        {
            // Keine leeren Pfade akzeptieren
            if (string.IsNullOrWhiteSpace(path))
                return false;

            // Prüfe, ob der Pfad ungültige Zeichen enthält
            if (path.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                return false;

            // Prüfe, ob der Dateiname (falls vorhanden) ungültige Zeichen enthält
            var fileName = Path.GetFileName(path);
            // The last segment is checked on its own because GetInvalidFileNameChars covers
            // characters such as '*' or '?' that the path check does not. "D:\Daten\a*b" fails
            // here, while "D:\Daten\" has an empty file name and skips this check.
            if (!string.IsNullOrEmpty(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                return false;
        }
        catch (Exception)
        {
            // Any exception raised by the checks above counts as an invalid path instead of
            // reaching the caller.
            return false;
        }

        // Pfad ist gültig
        return true;
    }

    /// <summary>
    /// Compares settings field by field; IgnoredNews must match element by element in the same
    /// order. GaebVersion, HelpRevision, IgnoreOldIni, PendingUpdateRollback, SpecialVersion and
    /// PathProgram take no part, and profile contents are compared through UppCollection.IsEqual.
    /// </summary>
    public bool IsEqual(SystemConfig sc)
    {
        return Seriennummer == sc.Seriennummer && 
               EnterSeriennummerOnNextLaunch == sc.EnterSeriennummerOnNextLaunch && 
               PrioritizeSeriennummerFromConfig == sc.PrioritizeSeriennummerFromConfig && 
               FirstLaunch == sc.FirstLaunch &&
               FirstLaunch32 == sc.FirstLaunch32 &&
               MostRecentLaunch == sc.MostRecentLaunch && 
               CreatedByLicInstaller == sc.CreatedByLicInstaller && 
               LoadHardlock == sc.LoadHardlock && 
               LoadHardlockNetwork == sc.LoadHardlockNetwork && 
               UseRemoteSync == sc.UseRemoteSync && 
               StartProgramCopyAsAdmin == sc.StartProgramCopyAsAdmin &&
               RemoteProgramPath == sc.RemoteProgramPath && 
               RemoteProjectPath == sc.RemoteProjectPath && RemoteTextePath == sc.RemoteTextePath && 
               RemoteBkIndexPath == sc.RemoteBkIndexPath && IgnoredNews.SequenceEqual(sc.IgnoredNews) &&
               UppCollection.IsEqual(sc.UppCollection) && SelectedUserPathProfile == sc.SelectedUserPathProfile && 
               PathHome == sc.PathHome && UseLocalHelp == sc.UseLocalHelp &&
               KundenNummer == sc.KundenNummer && LicenseId == sc.LicenseId;
    }
}

/// <summary>
/// Reads a SystemConfig from its XML file, mapping each child element of the root by name onto the
/// matching field or property.
/// </summary>
public class SystemConfigLoader : XmlConfigLoader
{
    public SystemConfigLoader(string filePath, AvaError ae) : base(filePath, ae)
    {
    }

    /// <summary>
    /// Version number this loader works with; InitRemainingValues writes the same number into a
    /// config.
    /// </summary>
    protected override decimal GetVersion() => 2;

    /// <summary>
    /// Returns null when the file does not exist or has no root element. Malformed XML makes
    /// XDocument.Load throw, and that exception is not caught here.
    /// </summary>
    public SystemConfig? Run()
    {
        var sc = new SystemConfig();

        if (!File.Exists(FilePath)) return null;
        Doc = System.Xml.Linq.XDocument.Load(FilePath);
        if (Doc.Root == null) return null;

        // Nodes are applied in file order, and the order matters. The UppCollection node replaces
        // the whole collection, so top-level Path* nodes before it are lost. Each Path* node after
        // it writes into the profile named by SelectedUserPathProfile at that point in the loop.
        foreach (var node in Doc.Root.Elements())
        {
            switch (node.Name.ToString())
            {
                case "Version":
                    VersionOkOrException(node);
                    break;
                case "Seriennummer":
                    sc.Seriennummer = node.Value;
                    break;
                case "EnterSeriennummerOnNextLaunch":
                    sc.EnterSeriennummerOnNextLaunch = ReadBool(node);
                    break;
                case "PrioritizeSeriennummerFromConfig":
                    sc.PrioritizeSeriennummerFromConfig = ReadBool(node);
                    break;
                case "FirstLaunch":
                    // DateTime.Parse uses the current culture and throws on text it cannot read,
                    // which ends the whole load.
                    sc.FirstLaunch = DateTime.Parse(node.Value);
                    break;
                case "FirstLaunch32":
                    sc.FirstLaunch32 = DateTime.Parse(node.Value);
                    break;
                case "MostRecentLaunch":
                    sc.MostRecentLaunch = DateTime.Parse(node.Value);
                    break;
                case "CreatedByLicInstaller":
                    sc.CreatedByLicInstaller = ReadBool(node);
                    break;
                case "LoadHardlock":
                    sc.LoadHardlock = this.ReadBool(node);
                    break;
                case "LoadHardlockNetwork":
                    sc.LoadHardlockNetwork = this.ReadBool(node);
                    break;
                case "UseRemoteSync":
                    sc.UseRemoteSync = this.ReadBool(node);
                    break;
                case "StartProgramCopyAsAdmin":
                    sc.StartProgramCopyAsAdmin = this.ReadBool(node);
                    break;
                case "RemoteProgramPath":
                    sc.RemoteProgramPath = node.Value;
                    break;
                case "RemoteProjectPath":
                    sc.RemoteProjectPath = node.Value;
                    break;
                case "RemoteTextePath":
                    sc.RemoteTextePath = node.Value;
                    break;
                case "RemoteBkIndexPath":
                    sc.RemoteBkIndexPath = node.Value;
                    break;
                case "IgnoredNews":
                    sc.IgnoredNews = ReadIntList(node);
                    break;
                case "UppCollection":
                    // Replaces the collection built so far, including any profile that earlier
                    // Path* nodes created.
                    sc.UppCollection = ReadUppCollection(node);
                    break;
                case "SelectedUserPathProfile":
                    // Changes the profile that later top-level Path* nodes write into.
                    sc.SelectedUserPathProfile = node.Value;
                    break;
                case "PathHome":
                    sc.PathHome = node.Value;
                    break;
                case "GaebVersion":
                    sc.GaebVersion = ReadBool(node);
                    break;
                case "UseLocalHelp":
                    sc.UseLocalHelp = ReadBool(node);
                    break;
                case "HelpRevision":
                    sc.HelpRevision = ReadInt(node);
                    break;
                case "KundenNummer":
                    sc.KundenNummer = ReadInt(node);
                    break;
                case "LicenseId":
                    sc.LicenseId = ReadInt(node);
                    break;
                case "IgnoreOldIni":
                    sc.IgnoreOldIni = ReadBool(node);
                    break;
                case "PendingUpdateRollback":
                    sc.PendingUpdateRollback = ReadBool(node);
                    break;
                case "SpecialVersion":
                    sc.SpecialVersion = node.Value;
                    break;
                case "PathProgram":
                    sc.PathProgram = node.Value;
                    break;
                case "PathArchive":
                    // Goes through the SystemConfig property, so the value is normalised and
                    // stored in the currently selected profile.
                    sc.PathArchive = node.Value;
                    break;
                case "PathBKindex":
                    sc.PathBKindex = node.Value;
                    break;
                case "PathCompanies":
                    sc.PathCompanies = node.Value;
                    break;
                case "PathElements":
                    sc.PathElements = node.Value;
                    break;
                case "PathPrices":
                    sc.PathPrices = node.Value;
                    break;
                case "PathProjects":
                    sc.PathProjects = node.Value;
                    break;
                case "Path3dMassen":
                    sc.Path3dMassen = node.Value;
                    break;
                case "PathResources":
                    sc.PathResources = node.Value;
                    break;
                case "PathSiGe":
                    sc.PathSiGe = node.Value;
                    break;
                case "PathTemplates":
                    sc.PathTemplates = node.Value;
                    break;
                case "PathTexts":
                    sc.PathTexts = node.Value;
                    break;
                case "PathCalculation":
                    sc.PathCalculation = node.Value;
                    break;
                case "PathWritings":
                    sc.PathWritings = node.Value;
                    break;
                default:
                    // Unknown elements are reported and skipped, so the remaining nodes still
                    // load.
                    Ae.AddUnknownNodeErrorDebug(node, FilePath);
                    break;
            }
        }

        return sc;
    }

    /// <summary>
    /// Builds a collection from the UserPathProfile children. Other child names are reported and
    /// ignored.
    /// </summary>
    private UserPathProfileCollection ReadUppCollection(System.Xml.Linq.XElement el)
    {
        var upc = new UserPathProfileCollection();

        foreach (var node in el.Elements())
        {
            if (node.Name == "UserPathProfile")
            {
                var upp = ReadUserPathProfile(node);
                upc.Add(upp);
            }
            else Ae.AddUnknownNodeErrorDebug(node, FilePath);
        }

        return upc;
    }

    /// <summary>
    /// Fills one profile by assigning values directly to the profile rather than through
    /// SystemConfig's normalising path properties.
    /// </summary>
    private UserPathProfile ReadUserPathProfile(System.Xml.Linq.XElement el)
    {
        var upp = new UserPathProfile();

        foreach (var node in el.Elements())
        {
            switch (node.Name.ToString())
            {
                case "Name":
                    upp.Name = node.Value;
                    break;
                case "PathArchive":
                    upp.PathArchive = node.Value;
                    break;
                case "PathBKindex":
                    upp.PathBKindex = node.Value;
                    break;
                case "PathCompanies":
                    upp.PathCompanies = node.Value;
                    break;
                case "PathElements":
                    upp.PathElements = node.Value;
                    break;
                case "PathPrices":
                    upp.PathPrices = node.Value;
                    break;
                case "PathProjects":
                    upp.PathProjects = node.Value;
                    break;
                case "PathQuantityComputation":
                    upp.PathQuantityComputation = node.Value;
                    break;
                case "PathResources":
                    upp.PathResources = node.Value;
                    break;
                case "PathSecHealth":
                    upp.PathSecHealth = node.Value;
                    break;
                case "PathTemplates":
                    upp.PathTemplates = node.Value;
                    break;
                case "PathCalculation":
                    upp.PathCalculation = node.Value;
                    break;
                case "PathTexts":
                    upp.PathTexts = node.Value;
                    break;
                case "PathWritings":
                    upp.PathWritings = node.Value;
                    break;
                case "RecentProjects":
                    upp.RecentProjects = ReadRecentProjects(node);
                    break;
                case "ManagerUiKeyCol":
                    upp.ManagerUiKeyCol = node.Value;
                    break;
                // ManagerUiDataCol is accepted and discarded, so it does not trigger an
                // unknown-node report.
                case "ManagerUiDataCol":
                    break;
                default:
                    Ae.AddUnknownNodeErrorDebug(node, FilePath);
                    break;
            }
        }

        return upp;
    }

    /// <summary>
    /// Collects ProjectName children in file order. Other elements are reported and skipped.
    /// </summary>
    private List<DataTypes.Project.Kenndaten.ProjectName> ReadRecentProjects(System.Xml.Linq.XElement el)
    {
        var prjs = new List<DataTypes.Project.Kenndaten.ProjectName>();

        foreach (var node in el.Elements())
            if (node.Name.ToString() == "ProjectName")
            {
                var prj = ReadProjectName(node);
                prjs.Add(prj);
            }
            else
                Ae.AddUnknownNodeErrorDebug(node, FilePath);

        return prjs;
    }

    /// <summary>
    /// Reads the name, the Leistungsverzeichnis name and the project path of one entry. Children
    /// that are absent leave the new ProjectName's own values in place.
    /// </summary>
    private DataTypes.Project.Kenndaten.ProjectName ReadProjectName(System.Xml.Linq.XElement el)
    {
        var pn = new DataTypes.Project.Kenndaten.ProjectName();

        foreach (var node in el.Elements())
            switch (node.Name.ToString())
            {
                case "Name":
                    pn.Name = node.Value;
                    break;
                case "LeistungsverzeichnisName":
                    pn.LeistungsverzeichnisName = node.Value;
                    break;
                case "AvaProjectPath":
                    pn.AvaProjectPath = node.Value;
                    break;
                default:
                    Ae.AddUnknownNodeErrorDebug(node, FilePath);
                    break;
            }

        return pn;
    }
}
