/*
 * Adds no attributes of its own to the inherited building-element data; it supplies its STEP type
 * name and wraps the base calls so that a record is opened and closed only at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRampFlight : IfcBuildingElement
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcRootType, IfcBuildingElement
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRAMPFLIGHT";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised here, so at top level the base reads its last attribute with
            // KommaParen and closes this record, which has nothing further to read.
            base.ReadStep(rs); // IfcRootType, IfcBuildingElement
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++; // IfcRootType, IfcBuildingElement
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
