/*
 * Serves as the common base of the material definitions. It adds no attributes, its reader
 * consumes nothing, and at top level its debug output prints only a placeholder.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialDefinition : IfcEntity
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALDEFINITION";
        }

        /// <summary>
        /// Because nothing is read here, subclass attributes start at the record's first field.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
        }
    }
}
