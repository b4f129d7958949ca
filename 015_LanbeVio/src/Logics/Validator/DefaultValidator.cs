/*
 * Accepts everything. Each check override ignores its arguments and returns a new, empty
 * ValidationError or ErrorDataCollection, so validation through this class reports no problems.
 * Values passed by ref come back exactly as they went in, with no correction or trimming.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using JetBrains.Annotations;

namespace LanbeVio.Logics.Validator;

public class DefaultValidator : Validator
{
    public DefaultValidator()
    { }

    /// <summary>
    /// Hands the data control and error object to Validator; the checks here never use them.
    /// </summary>
    public DefaultValidator(DataControl dc, AvaError ae) : base(dc, ae)
    { }


    public override ValidationError CheckKurztext(LanbeVio.DataTypes.Pos.Positionstext pt, int alt)
    {
        return new ValidationError();
    }

    public override ValidationError CheckStichwort(LanbeVio.DataTypes.Pos.Position pos)
    {
        return new ValidationError();
    }

    public override ValidationError CheckEinheit(PosTyp typ, EinheitClass eh, string posNumber)
    {
        return new ValidationError();
    }

    public override ValidationError CheckLangtext(LanbeVio.DataTypes.Pos.Positionstext pt, int alt)
    {
        return new ValidationError();
    }

    public override ErrorDataCollection CheckLbKenndaten(LeistungsbuchKenndaten lbKd, string prefix)
    {
        return new ErrorDataCollection();
    }

    /// <summary>
    /// The ref string is returned as received.
    /// </summary>
    public override ValidationError CheckLeistungsbuchBezeichnung(ref string s, string prefix)
    {
        return new ValidationError();
    }

    public override ValidationError CheckLeistungsbuchKennung(ref string s, string prefix)
    {
        return new ValidationError();
    }

    public override ValidationError CheckStichwortluecke(ref string stwluecke, string posNumnber, string stw)
    {
        return new ValidationError();
    }

    /// <summary>
    /// The version number passed by ref is left unchanged.
    /// </summary>
    public override ValidationError CheckLeistungsbuchKenndatenVersionsnummer(ref int lbVersion, string prefix)
    {
        return new ValidationError();
    }

    /// <summary>
    /// The parameters are marked UsedImplicitly, yet the body does not read them.
    /// </summary>
    public override ValidationError CheckLbVorbemerkungen([UsedImplicitly] string vorbemerkungen, [UsedImplicitly] string prefix)
    {
        return new ValidationError();
    }
}
