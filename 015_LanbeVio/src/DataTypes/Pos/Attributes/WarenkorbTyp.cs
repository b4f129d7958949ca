/*
 * Three kinds, in the same order as IndexWarenkorbZuordnungA2063.Type.
 */
namespace LanbeVio.DataTypes.Pos.Attributes;

public enum WarenkorbTyp
{
    Festpreise,
    Index,
    Warenkorb
}
