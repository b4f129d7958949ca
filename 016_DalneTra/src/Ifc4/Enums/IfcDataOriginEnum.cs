/*
 * Numbers data origins 1 to 3, then USERDEFINED and NOTDEFINED, with zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDataOriginEnum
    {
        not_set = 0,
        MEASURED = 1,
        PREDICTED = 2,
        SIMULATED = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
