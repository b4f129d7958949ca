/*
 * Single-valued style marker. NULL is 1, so a zeroed value still reads as not_set, not NULL.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcNullStyle
    {
        not_set = 0, //descriptive only
        NULL
    }
}
