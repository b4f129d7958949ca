/*
 * Outlet kinds, not in alphabetical order: POWEROUTLET is 3 and DATAOUTLET 4, then USERDEFINED is
 * 6 and NOTDEFINED 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcOutletTypeEnum
    {
        not_set = 0, //descriptive only
        AUDIOVISUALOUTLET,
        COMMUNICATIONSOUTLET,
        POWEROUTLET,
        DATAOUTLET,
        TELEPHONEOUTLET,
        USERDEFINED,
        NOTDEFINED
    }
}
