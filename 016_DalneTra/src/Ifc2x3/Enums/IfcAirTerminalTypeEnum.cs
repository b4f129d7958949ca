/*
 * Air terminal type values; not_set is 0, and the members after it count up in declaration order.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAirTerminalTypeEnum
    {
        not_set,
        GRILLE,
        REGISTER,
        DIFFUSER,
        EYEBALL,
        IRIS,
        LINEARGRILLE,
        LINEARDIFFUSER,
        USERDEFINED,
        NOTDEFINED,
    }
}
