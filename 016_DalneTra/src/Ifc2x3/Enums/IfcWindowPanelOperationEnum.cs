/*
 * Numbers window panel operations 1 to 14 after the zero default; there is no USERDEFINED member,
 * and OTHEROPERATION sits just before NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcWindowPanelOperationEnum
    {
        not_set = 0,
        SIDEHUNGRIGHTHAND = 1,
        SIDEHUNGLEFTHAND = 2,
        TILTANDTURNRIGHTHAND = 3,
        TILTANDTURNLEFTHAND = 4,
        TOPHUNG = 5,
        BOTTOMHUNG = 6,
        PIVOTHORIZONTAL = 7,
        PIVOTVERTICAL = 8,
        SLIDINGHORIZONTAL = 9,
        SLIDINGVERTICAL = 10,
        REMOVABLECASEMENT = 11,
        FIXEDCASEMENT = 12,
        OTHEROPERATION = 13,
        NOTDEFINED = 14,
    }
}
