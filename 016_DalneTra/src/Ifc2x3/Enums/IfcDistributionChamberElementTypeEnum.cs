/*
 * Distribution chamber element types; not_set is 0, and the eight kinds take 1 through 8 before
 * USERDEFINED at 9 and NOTDEFINED at 10.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDistributionChamberElementTypeEnum
    {
        not_set,
        FORMEDDUCT,
        INSPECTIONCHAMBER,
        INSPECTIONPIT,
        MANHOLE,
        METERCHAMBER,
        SUMP,
        TRENCH,
        VALVECHAMBER,
        USERDEFINED,
        NOTDEFINED,
    }   
}
