/*
 * Six time series data kinds and NOTDEFINED, with no USERDEFINED; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTimeSeriesDataTypeEnum
    {
        // Fields
        not_set = 0,
        CONTINUOUS = 1,
        DISCRETE = 2,
        DISCRETEBINARY = 3,
        PIECEWISEBINARY = 4,
        PIECEWISECONSTANT = 5,
        PIECEWISECONTINUOUS = 6,
        NOTDEFINED = 7
    }
}
