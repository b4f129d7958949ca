using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The abstract supertype IfcRelConnects comprises all subtypes that describe all forms of the objectified physical inter-connectivity relationship between a certain object and others such as ports or elements.
    /// </remarks>
    public class IfcRelConnects : IfcRelationship
    {
        /// <summary>
        /// This supertype adds no attributes. At top level it prints an ellipsis line instead of a
        /// closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTS";
        }
        /// <summary>
        /// With no own attributes, the base read is just passed through. No nesting change is
        /// needed because nothing follows.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
