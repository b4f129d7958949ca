/*
 * Gives IfcGroup the IFCSYSTEM type name without adding attributes, leaving reading, debug output
 * and transfer to the base.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSystem : IfcGroup
    {
        // From: IfcSystem : IFCGROUP, IFCSYSTEM

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSYSTEM";
        }

        /// <summary>
        /// Nesting is not changed here because this class has no attributes of its own. The base's
        /// last attribute is therefore the entity's last and keeps its top-level KommaParen.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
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
