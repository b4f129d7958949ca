/*
 * Numbers material resource kinds 1 to 9 alphabetically, then USERDEFINED at 10 and NOTDEFINED at
 * 11; an unassigned field reads as zero.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConstructionMaterialResourceTypeEnum
    {
        not_set = 0,
        AGGREGATES = 1,
        CONCRETE = 2,
        DRYWALL = 3,
        FUEL = 4,
        GYPSUM = 5,
        MASONRY = 6,
        METAL = 7,
        PLASTIC = 8,
        WOOD = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11,
    }
}
