/*
 * Reads no attributes and does not call the base reader. Debug output goes to the entity base, and
 * the line end is written only when this class is the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPresentationItem
    /// </summary>
    public class IfcPresentationItem : IfcEntity
    {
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
            return "IFCPRESENTATIONITEM";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
        }
    } // cls

} // ns
