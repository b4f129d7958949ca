/*
 * Numbers fitting shapes 1 to 7 alphabetically, then USERDEFINED at 8 and NOTDEFINED at 9.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCableCarrierFittingTypeEnum
    {
        not_set = 0,
        BEND = 1,
        CONNECTOR = 2,
        CROSS = 3,
        JUNCTION = 4,
        REDUCER = 5,
        TEE = 6,
        TRANSITION = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
