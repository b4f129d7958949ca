/*
 * Reinforcing mesh kinds with no named kind: USERDEFINED is 1 and NOTDEFINED 2.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcReinforcingMeshTypeEnum
    {
        not_set = 0, //descriptive only
        USERDEFINED,
        NOTDEFINED
    }
}
