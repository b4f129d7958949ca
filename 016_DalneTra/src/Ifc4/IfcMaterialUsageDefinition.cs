/*
 * Serves as a base with no attributes of its own: ReadStep reads nothing, and DoDebug at the
 * outermost level ends the line with ... instead of a closing parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialUsageDefinition : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if(ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCMATERIALUSAGEDEFINITION"; }
        public override void ReadStep(IfcReadStruct rs) { }
    }
}
