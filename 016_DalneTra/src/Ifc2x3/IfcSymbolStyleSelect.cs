/*
 * IfcSelect subtype whose constructor stores the given value unchanged via SetSelection.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcSymbolStyleSelect : IfcSelect
    {
        public IfcSymbolStyleSelect(IfcBase ifcb) : base(ifcb) { }
    }
}
