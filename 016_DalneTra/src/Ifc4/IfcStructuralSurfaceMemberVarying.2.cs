/*
 * Handles IfcStructuralSurfaceMemberVarying, which adds no attributes. Its methods forward to
 * IfcStructuralSurfaceMember and, at the outermost level, close the debug line or begin and end
 * the transferred entity under their own type name.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralSurfaceMemberVarying : IfcStructuralSurfaceMember
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSTRUCTURALSURFACEMEMBERVARYING"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Because nesting is not raised, the base reads thickness as the record's last
            // attribute when this is the outermost entity.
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
