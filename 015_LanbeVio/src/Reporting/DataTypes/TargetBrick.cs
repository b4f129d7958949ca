/*
 * Pairs a DevExpress printing brick with the page it sits on.
 */
using DevExpress.XtraPrinting;

namespace LanbeVio.Reporting.DataTypes
{
    public class TargetBrick
    {
        public VisualBrick Brick { get; set; }
        public Page Page { get; set; }
    }
}
