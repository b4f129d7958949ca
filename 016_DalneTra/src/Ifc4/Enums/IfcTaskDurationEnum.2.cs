/*
 * How a task duration is measured; it has no USERDEFINED member, and not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTaskDurationEnum
    {
        // Fields
        not_set = 0,
        ELAPSEDTIME = 1,
        WORKTIME = 2,
        NOTDEFINED = 3
    }
}
