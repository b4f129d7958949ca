/*
 * Numbers cable fitting kinds 1 to 6 alphabetically; CONNECTOR is 1 here but 2 in the carrier
 * fitting enum.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCableFittingTypeEnum
    {
        not_set = 0,
        CONNECTOR = 1,
        ENTRY = 2,
        EXIT = 3,
        FANOUT = 4,
        JUNCTION = 5,
        TRANSITION = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
