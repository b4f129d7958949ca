using System.Diagnostics;
using System.Reflection;
using DevExpress.XtraSpellChecker;
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.External;
using LanbeVio.FileOperations;
using LanbeVio.Logics;
using LanbeVio.Licensing;
using System.IO.Compression;

namespace LanbeVio;

/// <summary>
/// Holds everything one running program works on: the open project and its side data, the four
/// configurations, the managers of the shared stores, the licence control and the project locks.
/// One object is made at program start and handed to every form.
/// </summary>
public class DataControl : IDisposable
{
    /// <summary>
    /// The product a program start runs as.
    /// </summary>
    public enum ProgramCore
    {
        Ava = 0,
        Baukoordination = 1,

        // Other names the callers use for the same products.
        Ausschreibung = Ava,
        SigPlan = Baukoordination,
        SydanixSiGe = Baukoordination,
        Siel = Baukoordination
    }

    /// <summary>Fixed length of the main group (Hg) number.</summary>
    public static readonly string HgStructure = "00";

    /// <summary>Fixed length of the upper group (Og) number.</summary>
    public static readonly string OgStructure = "00";

    public static Version Version => Assembly.GetExecutingAssembly().GetName().Version;

    public static string ProgramName => ProductConfig.Instance.ProgramName;

    // project data
    public LvProjectData Project;
    public LvProjectData ProjectTemplate;
    public LvProjectData ProjectMerge;
    public AbreProjectData AbreData;
    /// <summary>Data of the site-safety coordination part; its type lives in that part.</summary>
    public object SiGe;
    public BkIndexCollection BkiCol;

    // configurations
    public ProjectConfig Config;
    public ProgramConfig ConfigPrg;
    public SystemConfig ConfigSys;
    public MachineConfig ConfigMch;

    // managers of the shared stores
    public PosTextManager Ptm;
    public PreistabellenManager Prt;
    public ContactManager ContactMgr;
    public ElementManager Em;
    public ParameterVariableManager Pvm;
    public SpellChecker SpellChecker;
    public CadAvaMailSlot M3dCadCom;
    public IfcEnumExtensions M3dEnumExt;

    public AccessControlClass AccessControl;

    /// <summary>Update search of the program; made by the start screen.</summary>
    public AutoUpdate.AutoUpdate AutoUpdate;

    public ProgramModule CurrentModule { get; set; }

    /// <summary>File named on the command line (or handed on by a second copy of the program).</summary>
    public string StartFile = "";
    public bool ReadOnlyMode;
    public bool IsDeveloperBuild;
    public bool IsBeta => Version != null && Version.Revision > 0;
    public string SpecialVersion => ConfigSys?.SpecialVersion;
    public string ProgramSystem => ProductConfig.Instance.ProgramNameOriginal;

    public int SelectedTaxId;
    public string LastVar;
    public bool HideVarZZControls;
    public List<BieterSpiegel> CurrentlySortedSpiegelBieters = new();

    // locks held on the open project folders
    public FileStream ProjectFileLock;
    public FileStream SiGeFileLock;
    public FileStream LbConvertLock;

    /// <summary>Log of the running program; written by <see cref="WriteLog"/>.</summary>
    public TextWriter Logger { get; private set; }

    public DataControl()
    {
        Project = new LvProjectData((DataTypes.Lb.LeistungsbuchCollection)null, false);
        AbreData = new AbreProjectData();
        Config = new ProjectConfig();
        ConfigPrg = new ProgramConfig();
        ConfigSys = new SystemConfig();
        ConfigMch = new MachineConfig();
        Ptm = new PosTextManager(this);
        Prt = new PreistabellenManager();
        ContactMgr = new ContactManager();
        Em = new ElementManager();
        Pvm = new ParameterVariableManager();
        SpellChecker = new SpellChecker();
        BkiCol = new BkIndexCollection();
    }

    /// <summary>
    /// A new empty project that takes the id of the project to be imported or merged.
    /// </summary>
    public static LvProjectData InitializeProjectImport(ProjectName id)
    {
        return new LvProjectData((DataTypes.Lb.LeistungsbuchCollection)null, false) { Id = new ProjectName(id) };
    }

    /// <summary>
    /// Path of a new graphic file: in the work folder for scratch copies, else in the graphic folder
    /// of the open project.
    /// </summary>
    public static string GetGrafikFileName(AvaError ae, bool work)
    {
        var folder = work ? Globals.PathWorkGrafikTemp : Globals.PathWorkGrafik;
        try
        {
            Directory.CreateDirectory(folder);
        }
        catch (Exception e)
        {
            ae.OnError(e, "", true);
        }
        return Path.Combine(folder, Guid.NewGuid().ToString("N") + ".png");
    }

    private static string LockFileName(bool siGe) => siGe ? "sige.lock" : "ava.lock";

    /// <summary>
    /// True when another program holds the lock of the project folder.
    /// </summary>
    public static bool IsProjectLocked(string projectDirectory, bool siGe = false)
    {
        if (string.IsNullOrEmpty(projectDirectory)) return false;
        var lockPath = Path.Combine(projectDirectory, LockFileName(siGe));
        if (!File.Exists(lockPath)) return false;
        try
        {
            using (new FileStream(lockPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                return false;
        }
        catch (IOException)
        {
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return true;
        }
    }

    /// <summary>
    /// Takes the lock of the project folder and releases the lock held before. An empty folder
    /// only releases. Imported and template projects are opened without a lock.
    /// </summary>
    public bool SetProjectLock(string projectDirectory, ProjectType type, bool siGe, AvaError ae)
    {
        if (type is ProjectType.ProjectImport or ProjectType.ProjectTemplate or ProjectType.BackupRestore)
            return true;

        if (siGe)
        {
            FileHandler.FreeLockFile(SiGeFileLock);
            SiGeFileLock = null;
        }
        else
        {
            FileHandler.FreeLockFile(ProjectFileLock);
            ProjectFileLock = null;
        }

        if (string.IsNullOrEmpty(projectDirectory)) return true;

        var error = FileHandler.TryCreateLockFile(Path.Combine(projectDirectory, LockFileName(siGe)), out var fs);
        if (error != "")
        {
            ae.OnError("", ErrorType.Error, "Das Projekt wird bereits von einem anderen Benutzer bearbeitet: {0}", error);
            return false;
        }

        if (siGe) SiGeFileLock = fs;
        else ProjectFileLock = fs;
        return true;
    }

    /// <summary>
    /// True when the path lies in a folder the program ships (templates of the program folder),
    /// which is not written to.
    /// </summary>
    public bool IsFilePathProtected(string path)
    {
        if (string.IsNullOrEmpty(path)) return false;
        return ConvertUtils.IsSubDir(AppDomain.CurrentDomain.BaseDirectory, path);
    }

    /// <summary>
    /// Copies the templates shipped with the program into the template folders where they are missing.
    /// </summary>
    public void InitVorlagenFiles(string pathTemplates, IEnumerable<string> templateFiles, string pathSiGe, IEnumerable<string> siGeFiles)
    {
        CopyMissingFiles(pathTemplates, templateFiles, "templates.azf");
        CopyMissingFiles(pathSiGe, siGeFiles, "sige.azf");
    }

    private static void CopyMissingFiles(string targetFolder, IEnumerable<string> files, string archive)
    {
        if (string.IsNullOrEmpty(targetFolder) || files == null) return;
        var archivePath = SystemConfig.GetResSourcePath(archive);
        if (!File.Exists(archivePath)) return;
        Directory.CreateDirectory(targetFolder);
        if (files.All(f => File.Exists(Path.Combine(targetFolder, f)))) return;
        using var zip = System.IO.Compression.ZipFile.OpenRead(archivePath);
        foreach (var entry in zip.Entries.Where(e => e.Name != "" && files.Contains(e.FullName)))
        {
            var target = Path.Combine(targetFolder, entry.FullName);
            if (File.Exists(target)) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            entry.ExtractToFile(target);
        }
    }

    public void UpdateVarZzVisibility()
    {
        HideVarZZControls = (Config?.HideVarZZControls ?? false) && VarZzUiVisibility.CanHide(Project);
    }

    /// <summary>
    /// Opens the program's error log in the local folder.
    /// </summary>
    public void InitializeAbisErrorLogger(AvaError ae)
    {
        try
        {
            var folder = Path.Combine(Globals.PathLocal, "Log");
            Directory.CreateDirectory(folder);
            Logger?.Dispose();
            Logger = TextWriter.Synchronized(new StreamWriter(Path.Combine(folder, "AbisError.log"), true));
        }
        catch (Exception e)
        {
            ae.OnError(e, "", true);
        }
    }

    /// <summary>
    /// Writes one line into the log file named by <paramref name="logFileBase"/>.
    /// </summary>
    public void WriteLog(string message, string logFileBase)
    {
        try
        {
            var folder = Path.Combine(Globals.PathLocal, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, logFileBase + ".log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
            Logger?.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{logFileBase}] {message}");
        }
        catch (Exception e)
        {
            Trace.WriteLine(e.Message);
        }
    }

    public void CloseLog()
    {
        Logger?.Flush();
        Logger?.Dispose();
        Logger = null;
    }

    public Icon GetCurrentIcon(bool mainForm)
    {
        return Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly()?.Location ?? Application.ExecutablePath);
    }

    /// <summary>
    /// Leaves the open project: releases its locks and starts again with an empty project.
    /// </summary>
    public Task ResetEnvironmentAsync(AvaError ae)
    {
        SetProjectLock("", ProjectType.ProjectMain, false, ae);
        SetProjectLock("", ProjectType.ProjectMain, true, ae);
        Project = new LvProjectData((DataTypes.Lb.LeistungsbuchCollection)null, false);
        AbreData = new AbreProjectData();
        ProjectMerge = null;
        SiGe = null;
        ReadOnlyMode = false;
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        FileHandler.FreeLockFile(ProjectFileLock);
        FileHandler.FreeLockFile(SiGeFileLock);
        FileHandler.FreeLockFile(LbConvertLock);
        ProjectFileLock = SiGeFileLock = LbConvertLock = null;
        CloseLog();
    }
}
