/*
 * Pile kinds: BORED is 1 and SUPPORT 6, then USERDEFINED is 7 and NOTDEFINED 8, all in one plain
 * list.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPileTypeEnum
    {
        not_set = 0, //descriptive only
        BORED,
        DRIVEN,
        JETGROUTING,
        COHESION,
        FRICTION,
        SUPPORT,
        USERDEFINED,
        NOTDEFINED
    }
}
