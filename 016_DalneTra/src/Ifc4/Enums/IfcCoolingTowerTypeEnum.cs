/*
 * Numbers draft kinds 1 to 3 alphabetically, then USERDEFINED and NOTDEFINED, with zero meaning
 * unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCoolingTowerTypeEnum
    {
        not_set = 0,
        MECHANICALFORCEDDRAFT = 1,
        MECHANICALINDUCEDDRAFT = 2,
        NATURALDRAFT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
