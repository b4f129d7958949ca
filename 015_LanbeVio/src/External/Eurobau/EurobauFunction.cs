/*
 * Enumeration-style set of Eurobau web-service functions. Each one pairs an internal name, a
 * dotted function string and a display text, all passed to AvaEnumType.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau;

public class EurobauFunction : AvaEnumType
{
    private EurobauFunction(string name, string function, string display) : base(name, function, display) { }

    /// <summary>
    /// Each property is expression-bodied, so every read creates a new instance, and two reads of
    /// the same property are different objects.
    /// </summary>
    public static EurobauFunction AiFindPosition => new EurobauFunction("AiFindPosition", "calc.ai.findposition", "KI-Positionssuche");

    public static EurobauFunction GetLbhVersion => new EurobauFunction("GetLbhVersion", "calc.lbhversion", "LBH-Version");

    public static EurobauFunction GetCalcVersion => new EurobauFunction("GetCalcVersion", "calc.calcversion", "Calc-Version");
    
    public static EurobauFunction GetBas => new EurobauFunction("GetBas", "calc.getbas", "Bas");

    public static EurobauFunction GetEurobauWgr => new EurobauFunction("GetEurobauWgr", "calc.geteurobauwgr", "EurobauWgr");

    public static EurobauFunction GetMatWgr => new EurobauFunction("GetMatWgr", "calc.getmatwgr", "MatWgr");

    public static EurobauFunction GetSatzArt => new EurobauFunction("GetSatzArt", "calc.getsatzart", "SatzArt");

    public static EurobauFunction GetServerTime => new EurobauFunction("GetServerTime", "calc.getservertime", "ServerTime");

    public static EurobauFunction GetLohn => new EurobauFunction("GetLohn", "calc.getlohn", "BM-Lohn");

    public static EurobauFunction GetMaterial => new EurobauFunction("GetMaterial", "calc.getmaterial", "BM-Material");

    public static EurobauFunction GetGeraet => new EurobauFunction("GetGeraet", "calc.getgeraet", "BM-Gerät");

    public static EurobauFunction GetNachunternehmer => new EurobauFunction("GetNachunternehmer", "calc.getnachunternehmer", "BM-Nachunternehmer");
    
    public static EurobauFunction GetKalkulationszeilen => new EurobauFunction("GetKalkulationszeilen", "calc.getzeile", "Kalkulationszeilen");

    public static EurobauFunction GetPosition => new EurobauFunction("GetPosition", "calc.getposition", "Positionen");

    /// <summary>
    /// Holds all fourteen functions declared above but in a different order: AiFindPosition is
    /// declared first and listed last. A newly declared function appears in AllTypes only if it is
    /// also added here.
    /// </summary>
    public override List<AvaEnumType> AllTypes => [
        GetLbhVersion,
        GetCalcVersion,
        GetBas,
        GetEurobauWgr,
        GetMatWgr,
        GetSatzArt,
        GetServerTime,
        GetLohn,
        GetMaterial,
        GetGeraet,
        GetNachunternehmer,
        GetKalkulationszeilen,
        GetPosition,
        AiFindPosition
    ];

    /// <summary>
    /// The text form comes from the base class's ShortDisplay.
    /// </summary>
    public override string ToString() => ShortDisplay;
}
