/*
 * Composition choices: COMPLEX is 1, ELEMENT 2 and PARTIAL 3, and a default-initialised field
 * holds not_set (0).
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcElementCompositionEnum
    {
        not_set = 0, //descriptive only
        COMPLEX,
        ELEMENT,
        PARTIAL
    }
}
