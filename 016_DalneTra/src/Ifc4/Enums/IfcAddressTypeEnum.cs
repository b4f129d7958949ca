/*
 * Numbers address kinds 1 to 5, ending at USERDEFINED; this enum has no NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAddressTypeEnum
    {
        not_set = 0,
        DISTRIBUTIONPOINT = 1,
        HOME = 2,
        OFFICE = 3,
        SITE = 4,
        USERDEFINED = 5,
    }
}
