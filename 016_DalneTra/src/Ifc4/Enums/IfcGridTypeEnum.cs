/*
 * Grid layouts: RECTANGULAR is 1 through IRREGULAR 4, then USERDEFINED is 5 and NOTDEFINED 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcGridTypeEnum
    {
        not_set = 0, //descriptive only
        RECTANGULAR,
        RADIAL,
        TRIANGULAR,
        IRREGULAR,
        USERDEFINED,
        NOTDEFINED
    }
}
