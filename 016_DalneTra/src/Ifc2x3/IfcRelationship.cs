/*
 * Serves as the base for the relationship entities and adds no attributes. ReadStep passes
 * straight through to IfcRoot. At nesting 0, DoDebug ends the line with " ... " instead of a
 * closing parenthesis.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelationship : IfcRoot
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCRELATIONSHIP";
        }
        //Constructor
        public IfcRelationship() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }

}
