/*
 * Carries no attributes of its own beyond the geotechnical assembly. Reading goes straight to the
 * base, while debug output and transfer wrap the base call with the nesting count. As a result,
 * only the outermost call prints the closing parenthesis, begins and ends the transfer entity, and
 * attaches related data.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBorehole : IfcGeotechnicalAssembly
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOREHOLE"; }
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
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
