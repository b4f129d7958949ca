/*
 * Numbers air terminal kinds 1 to 4 alphabetically, then USERDEFINED and NOTDEFINED, with zero
 * left unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAirTerminalTypeEnum
    {
        not_set = 0,
        DIFFUSER = 1,
        GRILLE = 2,
        LOUVRE = 3,
        REGISTER = 4,
        USERDEFINED = 5,
        NOTDEFINED = 6,
    }
}
