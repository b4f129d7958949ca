namespace LanbeVio.DataTypes.Pos.Attributes;

/// <summary>
/// All is 10, leaving a gap after Spiegel.
/// </summary>
public enum VarType
{
    VarZusammenstellung,
    Spiegel,
    All = 10,

    // other names the callers use
    Variante = VarZusammenstellung,
    ZeilenZustand = VarZusammenstellung,

    // Names the billing module (010) uses.
    AbrechnungColumns = VarZusammenstellung,
}
