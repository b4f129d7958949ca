/*
 * Represents a member element that adds no attributes of its own. Reading, debug printing and
 * transfer all defer to the building-element base class. Only the outermost call opens and closes
 * the record or the transferred entity under this type's name.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMember : IfcBuildingElement
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMEMBER"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// At nesting zero the entity is opened under "IFCMEMBER", and nothing is transferred if
        /// EntityBegin declines it. The base attributes are then sent with nesting raised, and
        /// attached data plus EntityEnd follow only at the outermost level.
        /// </summary>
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
