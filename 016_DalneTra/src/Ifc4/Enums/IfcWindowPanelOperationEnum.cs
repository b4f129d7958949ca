/*
 * Names how a window panel opens. not_set is 0, the value of an unassigned field.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowPanelOperationEnum
    {
        not_set = 0,
        BOTTOMHUNG = 1,
        FIXEDCASEMENT = 2,
        OTHEROPERATION = 3,
        PIVOTHORIZONTAL = 4,
        PIVOTVERTICAL = 5,
        REMOVABLECASEMENT = 6,
        SIDEHUNGLEFTHAND = 7,
        SIDEHUNGRIGHTHAND = 8,
        SLIDINGHORIZONTAL = 9,
        SLIDINGVERTICAL = 10,
        TILTANDTURNLEFTHAND = 11,
        TILTANDTURNRIGHTHAND = 12,
        TOPHUNG = 13,
        /// <summary>
        /// This enum has no USERDEFINED member, so NOTDEFINED at 14 is the only generic value.
        /// OTHEROPERATION at 3 stands among the named ones.
        /// </summary>
        NOTDEFINED = 14,
    }
}
