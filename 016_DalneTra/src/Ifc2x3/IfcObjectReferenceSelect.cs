/*
 * IfcSelect subtype whose constructor stores the given value unchanged via SetSelection.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcObjectReferenceSelect : IfcSelect
    {
        public IfcObjectReferenceSelect(IfcBase ifcb) : base(ifcb) { }
    }
}
