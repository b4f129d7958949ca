// Stand-in for the licence protection library (outside code that can't be had): the parameters of
// one licence check, as the suite fills them. Only the members the suite sets.
namespace Schutz;

public class SchutzParams
{
    public bool HardlockLocal { get; set; }
    public bool HardlockNetwork { get; set; }
    public List<string> MultiLicensePaths { get; set; } = new();
    public DateTime FirstLaunch { get; set; }
    public DateTime MostRecentLaunch { get; set; }
    public string SerialNumber { get; set; } = "";
    /// <summary>The suite's logger; the stand-in writes nothing to it.</summary>
    public TextWriter Logger { get; set; }
    public string SpecialVersion { get; set; }
    public int Kundenummer { get; set; }
    public int WeblizenzNummer { get; set; }
    /// <summary>The licence file (INF) the check reads.</summary>
    public string InfFilePath { get; set; } = "";
}
