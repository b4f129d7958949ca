/*
 * Enum-like set of IFC schema versions, each with a name, a full display text and a short display
 * text. Every property read builds a new instance, so two reads are different objects; AllTypes
 * leaves out None.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Error
{
    public class IfcVersion : AvaEnumType
    {
        private IfcVersion(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay)
        {
        }

        public static IfcVersion None
        {
            get { return new IfcVersion("None", "None", ""); }
        }

        public static IfcVersion Ifc2X3
        {
            get { return new IfcVersion("IFC2X3", "IFC 2x3", "IFC2X3"); }
        }

        public static IfcVersion Ifc4
        {
            get { return new IfcVersion("IFC4", "IFC 4", "IFC4"); }
        }

        public static IfcVersion Ifc4X3
        {
            get { return new IfcVersion("IFC4X3_ADD2", "IFC 4x3_ADD2", "IFC4X3"); }
        }

        public override List<AvaEnumType> AllTypes => new() { Ifc2X3, Ifc4, Ifc4X3 };

    }
}
