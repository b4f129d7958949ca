/*
 * Transport element kinds 1 to 5, then USERDEFINED and NOTDEFINED; not_set is the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTransportElementTypeEnum
    {
        // Fields
        not_set = 0,
        ELEVATOR = 1,
        ESCALATOR = 2,
        MOVINGWALKWAY = 3,
        CRANEWAY = 4,
        LIFTINGGEAR = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7
    }
}
