/*
 * Interceptor kinds: CYCLONIC, GREASE, OIL and PETROL take 1 to 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcInterceptorTypeEnum
    {
        not_set = 0, //descriptive only
        CYCLONIC,
        GREASE,
        OIL,
        PETROL,
        USERDEFINED,
        NOTDEFINED
    }
}
