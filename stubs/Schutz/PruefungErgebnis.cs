// Stand-in for the licence protection library (outside code that can't be had): the results of a
// licence check. 0 (no member) is a passed check, which the stand-in never gives.
namespace Schutz;

public enum PruefungErgebnis
{
    AllgemeinerFehler = 1,
    InfFileFehlt,
    InfFileCrcFehler,
    InfAndCodeInstOk,
    TestMode,
    TestModeWithInternet,
    TestModeInstallationBegonnen,
    AutomatischDemo
}
