using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio;

/// <summary>
/// The callers ask a position's unit <c>pos.Einheit.IsSet()</c>, also where a group row has none.
/// </summary>
public static class EinheitClassExtensions
{
    public static bool IsSet(this EinheitClass? eh) => EinheitClass.IsSet(eh);
}
