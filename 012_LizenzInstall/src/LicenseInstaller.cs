/*
 * Loads the system configuration and builds the SchutzParams that every license check reads. It
 * then offers the steps a front end calls in turn: copy or unzip the INF and activation files into
 * the data folder, run the activation tool or hardlock setup, and save the config. The constructor
 * may show FormInstallRegistry to collect a serial number and data path. LicenseStatus builds a
 * fresh SchutzHandler on each read, so it reflects the current files and _sp. InstallAvaLicense
 * and InstallHardlock set HardlockLocal, and SaveConfig writes it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using Schutz;

namespace LizenzInstall;

public class LicenseInstaller
{
    /// <summary>
    /// Set when config loading fails or the user cancels the registry form; callers check it right
    /// after construction.
    /// </summary>
    public bool ExitLicenseInstaller;

    public const string AvaLizenzDat = "AVA_Lizenz.dat";
    public const string CodeInstFileName = "CODEINST.EXE";
    public const string SydanixInfFileName = "SYDANIX.INF";
    private const string CodeInstFileDatName = "CODEINST.DAT";
    private const string SydanixInfFileDatName = "SYDANIX.DAT";
    private const string ContentXmlFileName = "[Content_Types].xml";

    private readonly DataControl _dc;
    private readonly SchutzParams _sp;
    private readonly ConfigLoadHandler _cl;

    public readonly string FinalCodeInstPath;
    public readonly string FinalSydanixInfPath;

    public LicenseInstaller(DataControl dc, AvaError ae)
    {
        ExitLicenseInstaller = false;
        _dc = dc;

        _cl = new ConfigLoadHandler(_dc, ae, false);
        _cl.LoadConfig();
        // When the loader reports a newly created config, the serial comes from the registry and
        // the config is flagged as made by this installer.
        if (ConfigLoadHandler.CreateNew)
        {
            _dc.ConfigSys.Seriennummer = _cl.GetSeriennummerFromRegistry();
            _dc.ConfigSys.CreatedByLicInstaller = true;
        }

        // A loading error ends construction here, leaving _sp, FinalCodeInstPath and
        // FinalSydanixInfPath null.
        if (!ae.IsSuccessful(false))
        {
            ExitLicenseInstaller = true;
            return;
        }

        // Network hardlock and extra license paths are fixed off and empty; the remaining values
        // mirror the loaded config. InfFilePath is filled in once the final paths are known.
        _sp = new SchutzParams
        {
            HardlockLocal = _dc.ConfigSys.LoadHardlock,
            HardlockNetwork = false,
            MultiLicensePaths = new List<string>(),
            FirstLaunch = _dc.ConfigSys.FirstLaunch32,
            MostRecentLaunch = _dc.ConfigSys.MostRecentLaunch,
            SerialNumber = _dc.ConfigSys.Seriennummer,
            Logger = _dc.Logger,
            SpecialVersion = _dc.ConfigSys.SpecialVersion,
            Kundenummer = _dc.ConfigSys.KundenNummer,
            WeblizenzNummer = _dc.ConfigSys.LicenseId
        };

        // Both license files sit directly in the data folder, e.g. PathHome "D:\Ava" gives
        // "D:\Ava\CODEINST.EXE" and "D:\Ava\SYDANIX.INF".
        FinalCodeInstPath = Path.Combine(_dc.ConfigSys.PathHome, CodeInstFileName);
        FinalSydanixInfPath = Path.Combine(_dc.ConfigSys.PathHome, SydanixInfFileName);
        _sp.InfFilePath = FinalSydanixInfPath;

        SchutzHandler initialSchutzHandler = new(_sp);
        IsActivated = initialSchutzHandler.ProgramIsFreigeschaltet;
        // Any nonzero LicenseId counts as web licensing.
        IsUsingWeblizenz = _dc.ConfigSys.LicenseId != 0;
        IsUsingHardlock = initialSchutzHandler.ProgramUsesHardlock;

        // The form is shown if the serial or data path is empty, or if a full check
        // (LicenseStatus, now that _sp is complete) returns the general error.
        if (string.IsNullOrEmpty(_dc.ConfigSys.Seriennummer) || LicenseStatus == (int)PruefungErgebnis.AllgemeinerFehler || string.IsNullOrEmpty(_dc.ConfigSys.PathHome))
            GetNewSeriennumber();
    }

    /// <summary>
    /// Changes only _sp, so SaveConfig does not persist these numbers.
    /// </summary>
    public void UpdateWeblizenzEntries(int licenseId, int kundenNr)
    {
        _sp.WeblizenzNummer = licenseId;
        _sp.Kundenummer = kundenNr;
    }

    public void GetNewSeriennumber()
    {
        // The data path can be changed in the form only while none is configured.
        bool changeHomePathEnabled = string.IsNullOrEmpty(_dc.ConfigSys.PathHome);
        DialogResult changeSerialResult = new FormInstallRegistry(_dc, _cl, changeHomePathEnabled).ShowDialog();
        // The form writes through _cl only after a validated OK, so the new values are read back
        // from the registry below. Cancel leaves config and _sp untouched.
        if (changeSerialResult == DialogResult.Cancel)
        {
            ExitLicenseInstaller = true;
            return;
        }

        // _sp and the config get the same serial, so later LicenseStatus reads check the new one.
        _sp.SerialNumber = _dc.ConfigSys.Seriennummer = _cl.GetSeriennummerFromRegistry();
        _dc.ConfigSys.PrioritizeSeriennummerFromConfig = true;
        _dc.ConfigSys.PathHome = _cl.GetHomePathFromRegistry();
    }

    public bool IsActivated { get; set; }

    public bool IsUsingHardlock { get; set; }

    public bool IsUsingWeblizenz { get; set; }

    public bool AreLicenseFilesExisting => File.Exists(FinalCodeInstPath) && File.Exists(FinalSydanixInfPath);

    /// <summary>
    /// Every read re-runs the whole check; InstallAvaLicense stores it once for that reason.
    /// </summary>
    public int LicenseStatus => (int)new SchutzHandler(_sp).Error;

    public void CopyAvaLicense(string infFile, string codeInstFile, AvaError ae)
    {
        try
        {
            // A source equal to its target is skipped, because deleting the target first would
            // destroy the source. An empty codeInstFile is allowed and leaves the activation tool
            // as it is.
            if (File.Exists(infFile) && infFile != FinalSydanixInfPath)
            {
                if (File.Exists(FinalSydanixInfPath))
                    File.Delete(FinalSydanixInfPath);
                File.Copy(infFile, FinalSydanixInfPath);
            }

            if (!string.IsNullOrEmpty(codeInstFile) && File.Exists(codeInstFile) && codeInstFile != FinalCodeInstPath)
            {
                if (File.Exists(FinalCodeInstPath))
                    File.Delete(FinalCodeInstPath);
                File.Copy(codeInstFile, FinalCodeInstPath);
            }
        }
        catch (Exception ex)
        {
            // The first IO failure stops any remaining copy and becomes one fatal entry.
            ae.OnError("Lizenzdateien kopieren", ErrorType.Fatal, ex.Message);
        }
    }

    /// <summary>
    /// The .dat file is a ZIP archive. It is unpacked into Documents\Sydanix-Software, and its INF
    /// and activation tool move into the data folder under their final names.
    /// </summary>
    public void ExtractAvaLicence(string datFile, AvaError ae)
    {
        string avaLicenseExtractPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Sydanix-Software");
        string avaLicenseExtractPathInfFile = Path.Combine(avaLicenseExtractPath, SydanixInfFileDatName);
        string avaLicenseExtractPathCodeInstFile = Path.Combine(avaLicenseExtractPath, CodeInstFileDatName);
        string avaLicenseExtractPathContentXmlFile = Path.Combine(avaLicenseExtractPath, ContentXmlFileName);

        try
        {
            // Old files are cleared first, because ZipFile.ExtractToDirectory without an overwrite
            // flag throws when an entry's target file already exists.
            if (File.Exists(avaLicenseExtractPathCodeInstFile))
                File.Delete(avaLicenseExtractPathCodeInstFile);

            if (File.Exists(avaLicenseExtractPathInfFile))
                File.Delete(avaLicenseExtractPathInfFile);

            if (!Directory.Exists(avaLicenseExtractPath))
                Directory.CreateDirectory(avaLicenseExtractPath);

            if (File.Exists(avaLicenseExtractPathContentXmlFile))
                File.Delete(avaLicenseExtractPathContentXmlFile);

            ZipFile.ExtractToDirectory(datFile, avaLicenseExtractPath);

            // A missing INF is recorded but execution goes on; the File.Move below then throws,
            // and the catch adds a second entry.
            if (!File.Exists(avaLicenseExtractPathInfFile))
                ae.OnError(avaLicenseExtractPathInfFile, ErrorType.Fatal, "SYDANIX.INF exisitiert nicht!");

            // Targets are deleted because File.Move does not overwrite. The old activation tool is
            // removed even if the archive holds none.
            if (File.Exists(FinalCodeInstPath))
                File.Delete(FinalCodeInstPath);

            if (File.Exists(FinalSydanixInfPath))
                File.Delete(FinalSydanixInfPath);

            File.Move(avaLicenseExtractPathInfFile, FinalSydanixInfPath);

            // The activation tool is optional in the archive.
            if (File.Exists(avaLicenseExtractPathCodeInstFile))
                File.Move(avaLicenseExtractPathCodeInstFile, FinalCodeInstPath);
        }
        catch (Exception ex)
        {
            ae.OnError("Lizenzdateien entpacken", ErrorType.Fatal, ex.Message);
        }
    }

    public void InstallAvaLicense(AvaError ae)
    {
        // Hardlock is turned off before the check, and SaveConfig later stores false.
        _sp.HardlockLocal = false;

        int programStatus = LicenseStatus;

        if (programStatus == (int)PruefungErgebnis.InfFileFehlt)
        {
            ae.OnError("Lizenzinstallation", ErrorType.Fatal, "Keine SYDANIX.INF");
            return;
        }

        if (programStatus == (int)PruefungErgebnis.InfFileCrcFehler)
        {
            ae.OnError("Lizenzinstallation", ErrorType.Fatal, "Ungültige SYDANIX.INF");
            return;
        }

        // Only these statuses launch CODEINST.EXE; any other status returns without an error
        // entry.
        if (programStatus is (int)PruefungErgebnis.InfAndCodeInstOk or (int)PruefungErgebnis.TestModeWithInternet
            or (int)PruefungErgebnis.TestMode or (int)PruefungErgebnis.TestModeInstallationBegonnen or (int)PruefungErgebnis.AutomatischDemo)
        {
            if (File.Exists(FinalCodeInstPath))
                ExternalProgHandler.RunCodeInst(FinalCodeInstPath, ae);
            else
                ae.OnError("Lizenzinstallation", ErrorType.Fatal, "Keine CODEINST.EXE");
        }
    }

    public void SaveConfig(AvaError ae)
    {
        // Persists the hardlock choice last made by InstallAvaLicense or InstallHardlock.
        _dc.ConfigSys.LoadHardlock = _sp.HardlockLocal;
        new FileSaver(_dc, ae).WriteSysConfig();
        ae.ShowReportWhenError(_dc, "Fehler beim Speichern der Konfigurationsdatei", true);
    }

    public void InstallHardlock(AvaError ae)
    {
        // Set before setup runs, so a declined or failed setup is still saved as hardlock use by a
        // later SaveConfig.
        _sp.HardlockLocal = true;
        ExternalProgHandler.RunHlSetup(ae);
    }
}
