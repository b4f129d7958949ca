/*
 * Holds a single property condition, with an optional value restriction.
 */
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.Logics.Ifc.Ids;

public sealed class IdsSimpleCondition
{
    public string PropertyName { get; set; } = "";
    public bool RestrictValue { get; set; }
    public IdsValue? Value { get; set; }
    /// <summary>
    /// Empty only when both the name and the restriction are unset.
    /// </summary>
    public bool IsEmpty => string.IsNullOrWhiteSpace(PropertyName) && !RestrictValue;
}
