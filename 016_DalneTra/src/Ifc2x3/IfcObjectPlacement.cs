/*
 * Placement entity that reads no attributes and only forwards debug printing to the entity base.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcObjectPlacement : IfcEntity
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString() { return "IFCOBJECTPLACEMENT"; }

        /// <summary>
        /// Consumes nothing from the STEP record and does not call a base reader.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
        }
    }
}
