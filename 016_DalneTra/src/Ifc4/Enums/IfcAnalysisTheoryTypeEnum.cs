/*
 * Numbers analysis theories 1 to 4 alphabetically rather than by order, so SECOND_ORDER_THEORY is
 * 3 and FULL_NONLINEAR_THEORY is 2.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAnalysisTheoryTypeEnum
    {
        not_set = 0,
        FIRST_ORDER_THEORY = 1,
        FULL_NONLINEAR_THEORY = 2,
        SECOND_ORDER_THEORY = 3,
        THIRD_ORDER_THEORY = 4,
        USERDEFINED = 5,
        NOTDEFINED = 6,
    }
}
