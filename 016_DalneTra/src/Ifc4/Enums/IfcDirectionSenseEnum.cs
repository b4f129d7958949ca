/*
 * Gives NEGATIVE the value 1 and POSITIVE the value 2, so the stored integers are not signs.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDirectionSenseEnum
    {
        not_set = 0,
        NEGATIVE = 1,
        POSITIVE = 2,
    }
}
