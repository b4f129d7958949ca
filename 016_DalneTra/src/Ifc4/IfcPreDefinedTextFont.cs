/*
 * Adds nothing to its predefined item base. Reading calls the base directly without raising
 * nesting, so the inherited label read sees nesting zero and takes the closing delimiter.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPreDefinedTextFont
    /// </summary>
    public class IfcPreDefinedTextFont : IfcPreDefinedItem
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
            return "IFCPREDEFINEDTEXTFONT";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    } // cls

} // ns
