/*
 * Action type values, with not_set as 0 so an unassigned field starts there.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcActionTypeEnum
    {
        not_set,
        PERMANENT_G,
        VARIABLE_Q,
        EXTRAORDINARY_A,
        USERDEFINED,
        NOTDEFINED,
    }
}
