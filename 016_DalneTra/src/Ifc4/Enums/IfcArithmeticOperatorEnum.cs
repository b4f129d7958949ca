/*
 * Numbers five arithmetic operators 1 to 5 alphabetically, with zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcArithmeticOperatorEnum
    {
        not_set = 0,
        ADD = 1,
        DIVIDE = 2,
        MODULO = 3,
        MULTIPLY = 4,
        SUBTRACT = 5,
    }
}
