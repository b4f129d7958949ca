namespace LanbeVio.DataTypes.Project.Kenndaten;

/// <summary>
/// Kenndaten für einen Zusatzauftrag
/// </summary>
public class ZusatzauftragKenndaten
{
    public int Nummer;
    public string LvBezeichnung;
    public AvaDateTime BearbeitungsstandDate;
}
