/*
 * Marks a work control as a work schedule. It has no attributes of its own and relies on
 * IfcWorkControl for all reading and transfer, adding only its type string and the closing of the
 * record or entity.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWorkSchedule

    public class IfcWorkSchedule : IfcWorkControl
    {

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWORKSCHEDULE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // nesting is left unchanged, so the base treats its last attribute as the end of the
            // record whenever this is the outermost entity.
            base.ReadStep(rs);

        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            // IfcWorkControl writes attributes only when nesting is nonzero, so the increment here
            // is what makes its attributes appear in this entity.
            ts.nesting++; base.TransferData(ts); ts.nesting--;


            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
