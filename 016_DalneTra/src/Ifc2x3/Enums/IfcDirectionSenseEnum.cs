/*
 * Direction sense values with not_set as 0, then POSITIVE and NEGATIVE.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDirectionSenseEnum
    {
        not_set,
        POSITIVE,
        NEGATIVE,
    }   
}
