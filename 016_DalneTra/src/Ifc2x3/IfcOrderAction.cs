/*
 * Adds one required identifier to the task entity it extends. ReadStep, DoDebug and TransferData
 * each let the task base handle the inherited attributes first and then append ActionID. The
 * nesting counters decide which call opens and closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOrderAction : IfcTask
    {
        // ENTITY attributes
        IfcIdentifier actionID;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(actionID, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCORDERACTION"; }

        public IfcIdentifier ActionID { get { return actionID; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOrderAction 
               SUBTYPE OF (IfcTask);
                  ActionID                  : IfcIdentifier;
            END_ENTITY; (* IfcOrderAction *)
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // ActionID is both the first and the last attribute of its own, so it is read with
            // KommaParen when this is the outermost class.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? s))
            {
                actionID = new IfcIdentifier(s);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost TransferData begins an entity; if EntityBegin returns false, the
            // whole transfer is skipped, including base data and attachments.
            if(ts.nesting == 0)
            {
                if(!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The identifier is written under the key ActionID only after all base data, which
            // keeps the inherited-then-own attribute order.
            IfcBase.TypeTransferData(ts, actionID, "ActionID");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
