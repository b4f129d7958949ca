/*
 * Numbers comparison operators 1 to 10 alphabetically, so the negated forms sit together at 8 to
 * 10; there is no USERDEFINED or NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBenchmarkEnum
    {
        not_set = 0,
        EQUALTO = 1,
        GREATERTHAN = 2,
        GREATERTHANOREQUALTO = 3,
        INCLUDEDIN = 4,
        INCLUDES = 5,
        LESSTHAN = 6,
        LESSTHANOREQUALTO = 7,
        NOTEQUALTO = 8,
        NOTINCLUDEDIN = 9,
        NOTINCLUDES = 10,
    }
}
