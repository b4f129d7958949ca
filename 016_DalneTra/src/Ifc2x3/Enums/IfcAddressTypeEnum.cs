/*
 * Address type values with not_set as 0 and no NOTDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcAddressTypeEnum
    {
        not_set,
        OFFICE,
        SITE,
        HOME,
        DISTRIBUTIONPOINT,
        USERDEFINED,
    }
}
