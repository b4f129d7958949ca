/*
 * Numbers communications appliances 1 to 24 alphabetically, followed by USERDEFINED at 25 and
 * NOTDEFINED at 26.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCommunicationsApplianceTypeEnum
    {
        not_set = 0,
        ANTENNA = 1,
        AUTOMATON = 2,
        COMPUTER = 3,
        /// <summary>
        /// FAX is 4 here but 2 in the action request enum, so values from the two cannot be cast
        /// across by number.
        /// </summary>
        FAX = 4,
        GATEWAY = 5,
        INTELLIGENTPERIPHERAL = 6,
        IPNETWORKEQUIPMENT = 7,
        LINESIDEELECTRONICUNIT = 8,
        MODEM = 9,
        NETWORKAPPLIANCE = 10,
        NETWORKBRIDGE = 11,
        NETWORKHUB = 12,
        OPTICALLINETERMINAL = 13,
        OPTICALNETWORKUNIT = 14,
        PRINTER = 15,
        RADIOBLOCKCENTER = 16,
        REPEATER = 17,
        ROUTER = 18,
        SCANNER = 19,
        TELECOMMAND = 20,
        TELEPHONYEXCHANGE = 21,
        TRANSITIONCOMPONENT = 22,
        TRANSPONDER = 23,
        TRANSPORTEQUIPMENT = 24,
        USERDEFINED = 25,
        NOTDEFINED = 26,
    }
}
