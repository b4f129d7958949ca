/*
 * Adds no attributes of its own. ReadStep passes through to IfcObject, and DoDebug ends with " ...
 * " at nesting 0. TransferData only forwards to the base when ts.nesting is nonzero.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcResource : IfcObject
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCRESOURCE";
        }
        //Constructor
        public IfcResource() : base() { }

        public override void TransferData(IfcTransfer ts)
        {
            // With ts.nesting at 0, this level transfers nothing, not even the inherited IfcObject
            // data.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
