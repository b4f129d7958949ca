#nullable disable
namespace LanbeVio.DataTypes.Pos.Attributes;

/// <summary>
/// Custom covers units not listed.
/// </summary>
public enum EinheitTyp
{
    None,
    Cm,
    M,
    Km,
    Cm2,
    M2,
    Cm3,
    M3,
    L,
    G,
    Kg,
    T,
    Stk,
    Pa,
    H,
    D,
    Wo,
    Mo,
    Ve,
    Custom,

    /// <summary>No unit (the name the GAEB export uses for None; gives no entry in unit lists).</summary>
    NotSet = None
}
