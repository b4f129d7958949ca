/*
 * Mechanical fastener kinds: ANCHORBOLT is 1 and STUDSHEARCONNECTOR 10, then USERDEFINED is 11 and
 * NOTDEFINED 12. Each member is one above the one before.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcMechanicalFastenerTypeEnum
    {
        not_set = 0, //descriptive only
        ANCHORBOLT,
        BOLT,
        DOWEL,
        NAIL,
        NAILPLATE,
        RIVET,
        SCREW,
        SHEARCONNECTOR,
        STAPLE,
        STUDSHEARCONNECTOR,
        USERDEFINED,
        NOTDEFINED
    }
}
