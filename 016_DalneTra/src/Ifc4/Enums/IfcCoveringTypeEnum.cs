/*
 * Numbers covering kinds 1 to 12 alphabetically, then USERDEFINED and NOTDEFINED; INSULATION is 5
 * here but 3 in the element part enum.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCoveringTypeEnum
    {
        not_set = 0,
        CEILING = 1,
        CLADDING = 2,
        COPING = 3,
        FLOORING = 4,
        INSULATION = 5,
        MEMBRANE = 6,
        MOLDING = 7,
        ROOFING = 8,
        SKIRTINGBOARD = 9,
        SLEEVING = 10,
        TOPPING = 11,
        WRAPPING = 12,
        USERDEFINED = 13,
        NOTDEFINED = 14,
    }
}
