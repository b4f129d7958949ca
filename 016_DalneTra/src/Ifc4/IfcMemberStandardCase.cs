/*
 * Standard case member with no attributes of its own; it supplies its own type string and wraps
 * the base debug and transfer chains.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMemberStandardCase : IfcMember
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMEMBERSTANDARDCASE"; }
        /// <summary>
        /// Nesting is not raised here, so the member's enum stays this record's last attribute and
        /// takes the closing delimiter.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }
        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0)
                if(ts.EntityBegin(TypeString()) == false)
                    return;
            // Raising nesting keeps IfcMember from beginning or ending the entity, leaving both to
            // this call.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Keine speziellen Typ bezogene Transferdaten

            if(ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
