/*
 * Five access and lock states, with not_set at 0 as the default of an unset field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStateEnum
    {
        // Fields
        not_set = 0,
        READWRITE = 1,
        READONLY = 2,
        LOCKED = 3,
        READWRITELOCKED = 4,
        READONLYLOCKED = 5
    }
}
