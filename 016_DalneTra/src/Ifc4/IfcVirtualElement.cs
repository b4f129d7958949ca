/*
 * Adds no attributes to IfcElement and only names the record IFCVIRTUALELEMENT. Transfer wraps the
 * base at nesting plus one, so the base only adds its attributes, while this call begins the
 * entity, sends attached data and ends it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVirtualElement : IfcElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCVIRTUALELEMENT";
        }


        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, since no attribute of this class follows the base ones.
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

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
