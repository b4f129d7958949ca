/*
 * Window panel operations; OTHEROPERATION stands where other enums put USERDEFINED, and not_set 0
 * is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowPanelOperationEnum
    {
        // Fields
        not_set = 0,
        /// <summary>
        /// Right-hand and left-hand variants sit in adjacent pairs for side-hung and tilt-and-turn
        /// panels.
        /// </summary>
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
        NOTDEFINED = 14
    }
}
