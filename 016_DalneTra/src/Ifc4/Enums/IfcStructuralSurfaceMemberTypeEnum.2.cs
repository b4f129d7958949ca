/*
 * Three surface member kinds plus USERDEFINED and NOTDEFINED; not_set is 0, the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStructuralSurfaceMemberTypeEnum
    {
        // Fields
        not_set = 0,
        BENDING_ELEMENT = 1,
        MEMBRANE_ELEMENT = 2,
        SHELL = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
