#nullable disable
using LanbeVio.DataTypes.Error;
using Schutz;

namespace LanbeVio.Licensing;

/// <summary>
/// The program's licence check and module access. The constructor asks the protection library
/// (Schutz) whether this installation is activated and how many licences each module has; a
/// refused check is reported as a fatal error on the caller's AvaError, which ends the start, and
/// leaves the program in Demo mode with no module owned. Seats: every client holds at most one
/// seat, a file in the data folder naming its module, so that all clients of one data folder see
/// who uses which module.
/// </summary>
public class AccessControlClass
{
    /// <summary>
    /// Licence mode of the program and of saved files. Several names stand for one mode: the full
    /// (commercial, activated) version and the trial (demo) version.
    /// </summary>
    public enum LizenzMode
    {
        Vollversion = 0,
        Demo = 1,
        Student = 2,
        Schule = 3,
        Full = Vollversion,
        Standard = Vollversion,
        Kommerziell = Vollversion,
        Ok = Vollversion,
        Free = Vollversion,
        Probezeit = Demo
    }

    private const string SeatFolderName = "Lizenzen";
    private const string SeatFileExtension = ".seat";
    private const string InfFileName = "SYDANIX.INF";

    /// <summary>The modules that can be started, in the order a start module is chosen.</summary>
    private static readonly ProgramModule[] StartModules =
    {
        ProgramModule.Ausschreibung, ProgramModule.Angebotslegung, ProgramModule.Kostenschaetzung,
        ProgramModule.Preisspiegel, ProgramModule.Abrechnung, ProgramModule.Kostenkontrolle,
        ProgramModule.Baukoordination, ProgramModule.Mengenberechnung
    };

    private readonly DataControl _dc;
    private readonly SchutzHandler _schutz;
    private readonly bool _licensed;

    public AccessControlClass(DataControl dc, AvaError ae)
    {
        _dc = dc;
        var cs = dc.ConfigSys;
        var sp = new SchutzParams
        {
            HardlockLocal = cs.LoadHardlock,
            HardlockNetwork = cs.LoadHardlockNetwork,
            FirstLaunch = cs.FirstLaunch32,
            MostRecentLaunch = cs.MostRecentLaunch,
            SerialNumber = cs.Seriennummer,
            Logger = dc.Logger,
            SpecialVersion = cs.SpecialVersion,
            Kundenummer = cs.KundenNummer,
            WeblizenzNummer = cs.LicenseId,
            InfFilePath = string.IsNullOrEmpty(cs.PathHome) ? "" : Path.Combine(cs.PathHome, InfFileName)
        };
        _schutz = new SchutzHandler(sp);

        if (!SchutzHandler.IsSerienNumberValid(cs.Seriennummer))
            ae.OnError("Lizenzprüfung", ErrorType.Fatal, $"Die Seriennummer \"{cs.Seriennummer}\" ist ungültig.");
        else if (_schutz.Error != 0 || !_schutz.ProgramIsFreigeschaltet)
            ae.OnError("Lizenzprüfung", ErrorType.Fatal, RefusalText(_schutz.Error));
        else
            _licensed = true;

        ProgramMode = _licensed ? LizenzMode.Vollversion : LizenzMode.Demo;
    }

    /// <summary>Demo unless the check passed.</summary>
    public LizenzMode ProgramMode { get; }

    private static string RefusalText(PruefungErgebnis error)
    {
        return error switch
        {
            PruefungErgebnis.InfFileFehlt => "Es wurde keine Lizenz gefunden. Bitte installieren Sie Ihre Lizenz mit der Lizenzinstallation.",
            PruefungErgebnis.InfFileCrcFehler => "Die Lizenzdatei ist ungültig.",
            PruefungErgebnis.AllgemeinerFehler => "Die Lizenz konnte nicht geprüft werden (kein Hardlock gefunden).",
            _ => $"Die Lizenzprüfung ist fehlgeschlagen ({error})."
        };
    }

    public int GetKundenNummer() => _dc.ConfigSys.KundenNummer;

    /// <summary>Licences of the module; none without a passed check.</summary>
    public int GetLicenseCount(ProgramModule module) => _licensed ? _schutz.GetLizenzAnzahl((int)module) : 0;

    public bool IsAnyModuleOwned(params ProgramModule[] modules) => modules.Any(m => GetLicenseCount(m) > 0);

    public bool OnlyBaukoordinationOwned() =>
        IsAnyModuleOwned(ProgramModule.Baukoordination) &&
        !IsAnyModuleOwned(StartModules.Where(m => m != ProgramModule.Baukoordination).ToArray());

    /// <summary>
    /// licCount is the module's licences, activLics the seats held in it by all clients. True when
    /// a seat is free.
    /// </summary>
    public bool IsModuleAvailable(ProgramModule module, out int licCount, out int activLics)
    {
        licCount = GetLicenseCount(module);
        activLics = ReadSeats().Count(s => s.Module == module);
        return licCount > activLics;
    }

    /// <summary>Users holding a seat in the module.</summary>
    public List<string> GetUsersOfCurrentModule(ProgramModule module) =>
        ReadSeats().Where(s => s.Module == module).Select(s => s.User).ToList();

    /// <summary>First start module with a free seat, Undefined when there is none.</summary>
    public ProgramModule SetStartModule() =>
        StartModules.FirstOrDefault(m => IsModuleAvailable(m, out _, out _) || OwnSeatModule() == m);

    /// <summary>
    /// Moves this client's seat to the module. Undefined gives the seat up. Fails, keeping the
    /// seat held so far, when the module has no free seat.
    /// </summary>
    public bool ReserveLicForModule(ProgramModule module)
    {
        var seatFile = OwnSeatFile();
        if (module == ProgramModule.Undefined)
        {
            if (seatFile != null && File.Exists(seatFile)) File.Delete(seatFile);
            return true;
        }

        if (seatFile == null) return false;
        if (OwnSeatModule() != module && !IsModuleAvailable(module, out _, out _)) return false;

        Directory.CreateDirectory(Path.GetDirectoryName(seatFile)!);
        File.WriteAllLines(seatFile, new[] { ((int)module).ToString(), UserDisplayName });
        return true;
    }

    private static string UserDisplayName => $"{Environment.UserName} ({Environment.MachineName})";

    private string SeatFolder() =>
        string.IsNullOrEmpty(_dc.ConfigSys.PathHome) ? null : Path.Combine(_dc.ConfigSys.PathHome, SeatFolderName);

    private string OwnSeatFile()
    {
        var folder = SeatFolder();
        return folder == null ? null : Path.Combine(folder, $"{Environment.MachineName}_{Environment.UserName}{SeatFileExtension}");
    }

    private ProgramModule OwnSeatModule()
    {
        var own = OwnSeatFile();
        return ReadSeats().FirstOrDefault(s => s.File == own).Module;
    }

    private List<(string File, ProgramModule Module, string User)> ReadSeats()
    {
        var result = new List<(string, ProgramModule, string)>();
        var folder = SeatFolder();
        if (folder == null || !Directory.Exists(folder)) return result;
        foreach (var file in Directory.GetFiles(folder, "*" + SeatFileExtension))
        {
            try
            {
                var lines = File.ReadAllLines(file);
                if (lines.Length >= 2 && int.TryParse(lines[0], out var module))
                    result.Add((file, (ProgramModule)module, lines[1]));
            }
            catch (IOException)
            {
                // A seat file being rewritten by its client is skipped until the next read.
            }
        }

        return result;
    }
}
