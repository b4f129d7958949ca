/*
 * Numbers discrete accessory kinds 1 to 21 in character order of their names, then USERDEFINED at
 * 22 and NOTDEFINED at 23, with zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDiscreteAccessoryTypeEnum
    {
        not_set = 0,
        ANCHORPLATE = 1,
        BIRDPROTECTION = 2,
        BRACKET = 3,
        CABLEARRANGER = 4,
        ELASTIC_CUSHION = 5,
        EXPANSION_JOINT_DEVICE = 6,
        FILLER = 7,
        FLASHING = 8,
        INSULATOR = 9,
        LOCK = 10,
        PANEL_STRENGTHENING = 11,
        /// <summary>
        /// In character order an underscore sorts after letters, which places this name before
        /// POINT_MACHINE_LOCKING_DEVICE.
        /// </summary>
        POINTMACHINEMOUNTINGDEVICE = 12,
        POINT_MACHINE_LOCKING_DEVICE = 13,
        RAILBRACE = 14,
        RAILPAD = 15,
        RAIL_LUBRICATION = 16,
        RAIL_MECHANICAL_EQUIPMENT = 17,
        SHOE = 18,
        SLIDINGCHAIR = 19,
        SOUNDABSORPTION = 20,
        TENSIONINGEQUIPMENT = 21,
        USERDEFINED = 22,
        NOTDEFINED = 23,
    }
}
