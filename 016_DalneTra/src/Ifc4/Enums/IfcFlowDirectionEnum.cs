/*
 * Flow directions: SOURCE is 1, SINK 2 and SOURCEANDSINK 3. There is no USERDEFINED member, so
 * NOTDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFlowDirectionEnum
    {
        not_set = 0, //descriptive only
        SOURCE,
        SINK,
        SOURCEANDSINK,
        NOTDEFINED
    }
}
