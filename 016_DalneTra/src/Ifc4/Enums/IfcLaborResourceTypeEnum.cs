/*
 * Labor resource kinds in alphabetical order: ADMINISTRATION is 1 and SURVEYING 19, with not_set
 * as the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLaborResourceTypeEnum
    {
        not_set = 0, //descriptive only
        ADMINISTRATION,
        CARPENTRY,
        CLEANING,
        CONCRETE,
        DRYWALL,
        ELECTRIC,
        FINISHING,
        FLOORING,
        GENERAL,
        HVAC,
        LANDSCAPING,
        MASONRY,
        PAINTING,
        PAVING,
        PLUMBING,
        ROOFING,
        SITEGRADING,
        STEELWORK,
        SURVEYING,
        /// <summary>
        /// USERDEFINED is 20 and NOTDEFINED 21, so adding a trade in alphabetical order would
        /// renumber both.
        /// </summary>
        USERDEFINED,
        NOTDEFINED
    }
}
