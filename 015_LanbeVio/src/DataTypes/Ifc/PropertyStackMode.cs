/*
 * Four stacking modes; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc;

public enum PropertyStackMode
{
    None,
    Add,
    Average,
    List,
}
