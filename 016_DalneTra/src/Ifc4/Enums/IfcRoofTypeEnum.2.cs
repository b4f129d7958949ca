/*
 * Roof kinds: FLAT_ROOF is 1, DOME_ROOF 12 and FREEFORM 13, then USERDEFINED is 14 and NOTDEFINED
 * 15. Inserting a roof shape renumbers every member after it.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcRoofTypeEnum
    {
        not_set = 0, //descriptive only
        FLAT_ROOF,
        SHED_ROOF,
        GABLE_ROOF,
        HIP_ROOF,
        HIPPED_GABLE_ROOF,
        GAMBREL_ROOF,
        MANSARD_ROOF,
        BARREL_ROOF,
        RAINBOW_ROOF,
        BUTTERFLY_ROOF,
        PAVILION_ROOF,
        DOME_ROOF,
        FREEFORM,
        USERDEFINED,
        NOTDEFINED
    }
}
