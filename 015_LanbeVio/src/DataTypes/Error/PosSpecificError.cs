/*
 * Warning bound to one LeistungsPosition. The position's print prefix becomes the error prefix,
 * and the message is fixed at construction from the problem type. Only the missing-Bieterlücke
 * variant fills ExtraInfo.
 */
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.DataTypes.Error;

public class PosSpecificError : ErrorData
{
    public enum ProblemType
    {
        MissingBieterluecke,
        MissingPrice,
        MissingMenge
    }

    public LeistungsPosition LpRef;
    public ProblemType Problem;
    public string ExtraInfo;

    /// <summary>
    /// ExtraInfo stays null here, so a MissingBieterluecke built this way reads "Bieterlücke '' ist
    /// nicht ausgefüllt!".
    /// </summary>
    public PosSpecificError(LeistungsPosition lp, ProblemType type) : base(lp.PrintPrefix(), ErrorType.Warning, "")
    {
        LpRef = lp;
        Problem = type;
        Message = GetMessage();
    }

    public PosSpecificError(LeistungsPosition lp, string PlTypeNum) : base(lp.PrintPrefix(), ErrorType.Warning, "")
    {
        LpRef = lp;
        Problem = ProblemType.MissingBieterluecke;
        ExtraInfo = PlTypeNum;
        Message = GetMessage();
    }

    public string GetMessage()
    {
        return Problem switch
        {
            ProblemType.MissingBieterluecke => "Bieterlücke '" + ExtraInfo + "' ist nicht ausgefüllt!",
            ProblemType.MissingPrice => "Kein Preis angegeben!",
            ProblemType.MissingMenge => "Position hat keine Menge",
            _ => "",
        };
    }
}
