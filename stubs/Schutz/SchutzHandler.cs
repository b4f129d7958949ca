// Stand-in for the licence protection library (outside code that can't be had). It always refuses:
// no serial number is valid, no licence file can be verified, no dongle is found, so the program is
// never activated and no module is owned.
namespace Schutz;

public class SchutzHandler
{
    /// <summary>
    /// Runs the check for the given parameters: with a dongle asked for, none is found; otherwise a
    /// missing licence file gives InfFileFehlt and a present one, which the stand-in cannot verify,
    /// InfFileCrcFehler.
    /// </summary>
    public SchutzHandler(SchutzParams sp)
    {
        if (sp.HardlockLocal || sp.HardlockNetwork)
            Error = PruefungErgebnis.AllgemeinerFehler;
        else if (string.IsNullOrEmpty(sp.InfFilePath) || !File.Exists(sp.InfFilePath))
            Error = PruefungErgebnis.InfFileFehlt;
        else
            Error = PruefungErgebnis.InfFileCrcFehler;
    }

    public PruefungErgebnis Error { get; }

    public bool ProgramIsFreigeschaltet => false;

    public bool ProgramUsesHardlock => false;

    /// <summary>Licences of a module (by its number); the stand-in owns none.</summary>
    public int GetLizenzAnzahl(int modul) => 0;

    /// <summary>No serial number is valid to the stand-in.</summary>
    public static bool IsSerienNumberValid(string serialNumber) => false;
}
