/*
 * Covering type values; not_set is 0, and the eight kinds precede USERDEFINED at 9 and NOTDEFINED
 * at 10.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcCoveringTypeEnum
    {
        not_set,
        CEILING,
        FLOORING,
        CLADDING,
        ROOFING,
        INSULATION,
        MEMBRANE,
        SLEEVING,
        WRAPPING,
        USERDEFINED,
        NOTDEFINED,
    }   
}
