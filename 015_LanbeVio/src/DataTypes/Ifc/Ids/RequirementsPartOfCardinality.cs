/*
 * Holds only required and prohibited; required is zero and the default.
 */
namespace LanbeVio.DataTypes.Ifc.Ids;

public enum RequirementsPartOfCardinality
{
    required,
    prohibited
}
