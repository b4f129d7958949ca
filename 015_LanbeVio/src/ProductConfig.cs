namespace LanbeVio;

/// <summary>
/// Enthält die landesspezifische Produktkonfiguration für Ava und SiGe.
/// </summary>
public sealed class ProductConfig
{
    /// <summary>
    /// Private constructor, so Instance is the only object and all callers share the same settings.
    /// </summary>
    private ProductConfig()
    {
        // Default-Konstruktor: Initialisierung erfolgt über die Auto-Properties.
    }

    /// <summary>
    /// Instanz des aktuellen Produkts. In AVA die Instanz für AVA, in SiGe die Instanz für SiGe.
    /// </summary>
    public DataControl.ProgramCore Program { get; set; }

    /// <summary>
    /// Created at type initialisation with the default values; SetToSiGe changes this shared
    /// object, so values read before that call hold the default names.
    /// </summary>
    public static ProductConfig Instance { get; } = new ProductConfig();

    /// <summary>
    /// Switches every per-product name to the safety-planning edition in one call; it should run
    /// before any folder, file or registry name is read.
    /// </summary>
    public void SetToSiGe()
    {
        AvaLinkFolderName = "AVALink-SiGe";
        TmpFolderName = "Sydanix-SiGe";
        SystemCfgFileName = "SiGe-System.csy";
        MachineCfgFileName = "SiGe-Machine.cmc";
        SiGeProjectCfgFileName = "SiGe-Project.cpt";
        ProgramCfgFileName = "SiGe-Program.cpm";
        BackupFolderName = "Backup-SiGe";
        RegistryPath =
            @"SOFTWARE\Sydanix Softwareentwicklungs GesmbH.\Abis-SiGePlan\{0}.00";
        RegistryUninstallPath =
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Sydanix-AVA SiGePlan.{093172C4-3C2F-4AFC-9E18-3C785F1142B0}_is1";
        // Set to empty strings here, which leaves no old file name for this edition to migrate
        // from.
        AvaCfgFileNameOld = "";
        ProCfgFileNameOld = "";
        SiGeProgramCfgFileNameOld = "";
        // Program is set only here; with the default values it stays null until this method runs.
        Program = DataControl.ProgramCore.Baukoordination;
        ProgramName = "SYDANIX - Baukoordination";
        // Both names get the same value, as in the defaults; ProgramNameOriginal keeps the name
        // without the change mode even if ProgramName is altered later.
        ProgramNameOriginal = "SYDANIX - Baukoordination";
    }

    #region Properties

    /// <summary>
    /// Ordner im AppData\Roaming, in dem das Programm seine Metadaten ablegt.
    /// </summary>
    public string AvaLinkFolderName { get; set; } = "AVALink";

    /// <summary>
    /// Ordner im AppData\Roaming, in dem das Programm seine temporären Dateien ablegt
    /// </summary>
    public string TmpFolderName { get; set; } = "Sydanix";

    /// <summary>
    /// Ordner, in dem das Programm seine Backup-Datei(en) ablegt
    /// </summary>
    public string BackupFolderName { get; set; } = "Backup";

    /// <summary>
    /// Name der Systemkonfigurationsdatei
    /// </summary>
    public string SystemCfgFileName { get; set; } = "Sydanix.csy";

    /// <summary>
    /// Name der Maschinenkonfigurationsdatei
    /// </summary>
    public string MachineCfgFileName { get; set; } = "Machine.cmc";

    /// <summary>
    /// Name der Projektkonfigurationsdatei (SiGe)
    /// </summary>
    public string SiGeProjectCfgFileName { get; set; } = "SiGe-Project.cpt";

    /// <summary>
    /// Alter Name der SiGe-Programmkonfigurationsdatei (wird zur Migration verwendet)
    /// </summary>
    public string SiGeProgramCfgFileNameOld { get; set; } = "SiGeProgram.cpms";

    /// <summary>
    /// Name der Projektkonfigurationsdatei in der .ava (AVA)
    /// </summary>
    public string AvaProjectCfgFileName { get; set; } = "AVAProject.cpt";

    /// <summary>
    /// Name der Programmkonfigurationsdatei für user-spezifische Einstellungen
    /// </summary>
    public string ProgramCfgFileName { get; set; } = "Program.cpm";

    /// <summary>
    /// Key in dem die Seriennummer in der Registry abgelegt wird (je nach Benutzer/Administrator)
    /// </summary>
    public string RegistryPath { get; set; } = @"SOFTWARE\Sydanix Softwareentwicklungs GesmbH.\Abis-AVA\{0}.00";

    /// <summary>
    /// Key in dem die Lizenzinformationen des Installers in der Registry abgelegt sind (zB Serial-Number)
    /// </summary>
    public string RegistryUninstallPath { get; set; } = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Sydanix-AVA.{D3B9D43D-62F5-4200-B831-698DB44C164D}_is1";

    /// <summary>
    /// Property der Seriennummer in der Registry
    /// </summary>
    public string RegistrySerialNumberProperty { get; set; } = "Inno Setup: User Info: Serial";

    /// <summary>
    /// Name der Konfigurationsdatei im Programmordner (wird zur Migration verwendet)
    /// </summary>
    public string AvaCfgFileNameOld { get; set; } = "AVAConfig.cfg";

    /// <summary>
    /// Name der Konfigurationsdatei im Programmordner (wird zur Migration verwendet)
    /// </summary>
    public string ProCfgFileNameOld { get; set; } = "ProjectConfig.cfg";

    /// <summary>
    /// Name des Programms
    /// </summary>
    public string ProgramName { get; set; } = "SYDANIX - AVA";

    /// <summary>
    /// Name des Programms ohne Änderungsmodus
    /// </summary>
    public string ProgramNameOriginal { get; set; } = "SYDANIX - AVA";
    #endregion
}
