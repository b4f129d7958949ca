/*
 * Adds no attributes to its feature base, so ReadStep and DoDebug defer to it. TransferData opens
 * an entity record only at nesting zero and returns early if EntityBegin refuses it. It then lets
 * the base classes add their data, appends the attached data and closes the record.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcOpeningElement : IfcFeatureElementSubtraction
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

        public override string TypeString() { return "IFCOPENINGELEMENT"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0)
            {
                if(!ts.EntityBegin(TypeString())) return;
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
