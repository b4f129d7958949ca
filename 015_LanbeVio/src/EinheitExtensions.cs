#nullable disable
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio;

/// <summary>
/// The unit test as the callers write it (<c>pos.Einheit.IsSet()</c>): an extension, so a
/// position without unit (a group) gives false instead of failing.
/// </summary>
public static class EinheitExtensions
{
    public static bool IsSet(this EinheitClass eh) => EinheitClass.IsSet(eh);
}
