/*
 * Numbers equipment resource kinds 1 to 8 alphabetically, followed by USERDEFINED at 9 and
 * NOTDEFINED at 10, with zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConstructionEquipmentResourceTypeEnum
    {
        not_set = 0,
        DEMOLISHING = 1,
        EARTHMOVING = 2,
        ERECTING = 3,
        HEATING = 4,
        LIGHTING = 5,
        PAVING = 6,
        PUMPING = 7,
        TRANSPORTING = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10,
    }
}
