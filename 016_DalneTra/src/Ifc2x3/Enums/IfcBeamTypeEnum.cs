/*
 * Beam type values, with not_set as the zero default value.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcBeamTypeEnum
    {
        not_set,
        BEAM,
        JOIST,
        LINTEL,
        T_BEAM,
        USERDEFINED,
        NOTDEFINED,
    }   
}
