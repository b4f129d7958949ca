/*
 * Engine kinds numbered from 1 after not_set, so EXTERNALCOMBUSTION is 1 and NOTDEFINED 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcEngineTypeEnum
    {
        not_set = 0, //descriptive only
        EXTERNALCOMBUSTION,
        INTERNALCOMBUSTION,
        USERDEFINED,
        NOTDEFINED
    }
}
