/*
 * Names the vehicle kinds. The 0 value, not_set, is what an unassigned field holds.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVehicleTypeEnum
    {
        not_set = 0,
        CARGO = 1,
        ROLLINGSTOCK = 2,
        VEHICLE = 3,
        VEHICLEAIR = 4,
        VEHICLEMARINE = 5,
        VEHICLETRACKED = 6,
        VEHICLEWHEELED = 7,
        /// <summary>
        /// USERDEFINED and NOTDEFINED close the list at 8 and 9.
        /// </summary>
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
