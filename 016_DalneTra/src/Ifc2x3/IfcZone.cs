/*
 * Zone entity that adds no attributes to IfcGroup. ReadStep calls the base directly, so nesting
 * stays 0 and the base closes the record. DoDebug and TransferData raise nesting around the base
 * call and supply the closing output, entity framing and attached data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcZone : IfcGroup
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCZONE";
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false)
            {
               return;
            }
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
