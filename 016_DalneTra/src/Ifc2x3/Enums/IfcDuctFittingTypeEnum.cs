/*
 * Duct fitting type values; not_set is 0, and NOTDEFINED is last at 9.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDuctFittingTypeEnum
    {
        not_set,
        BEND,
        CONNECTOR,
        ENTRY,
        EXIT,
        JUNCTION,
        OBSTRUCTION,
        TRANSITION,
        USERDEFINED,
        NOTDEFINED,
    }   
}
