/*
 * IfcSelect subtype whose constructor stores the given value unchanged via SetSelection.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcCurveStyleFontSelect : IfcSelect
    {
        public IfcCurveStyleFontSelect(IfcBase ifcb) : base(ifcb) { }
    }
}
