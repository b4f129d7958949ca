/*
 * IfcSelect subtype whose constructor stores the given value unchanged via SetSelection.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcAxis2Placement : IfcSelect
    {
        public IfcAxis2Placement(IfcBase ifcb) : base(ifcb) { }
    }

}
