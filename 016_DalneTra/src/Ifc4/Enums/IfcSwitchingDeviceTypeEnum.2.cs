/*
 * Nine device kinds, then USERDEFINED at 10 and NOTDEFINED at 11; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSwitchingDeviceTypeEnum
    {
        // Fields
        not_set = 0,
        CONTACTOR = 1,
        DIMMERSWITCH = 2,
        EMERGENCYSTOP = 3,
        KEYPAD = 4,
        MOMENTARYSWITCH = 5,
        SELECTORSWITCH = 6,
        STARTER = 7,
        SWITCHDISCONNECTOR = 8,
        TOGGLESWITCH = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11
    }
}
