/*
 * Lowercase cardinalities; required is zero, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc.Ids;

public enum GeneralCardinality
{
    required,
    prohibited,
    optional
}
