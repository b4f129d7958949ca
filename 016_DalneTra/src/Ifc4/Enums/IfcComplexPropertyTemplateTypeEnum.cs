/*
 * Gives P_COMPLEX and Q_COMPLEX the values 1 and 2, with no USERDEFINED or NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcComplexPropertyTemplateTypeEnum
    {
        not_set = 0,
        P_COMPLEX = 1,
        Q_COMPLEX = 2,
    }
}
