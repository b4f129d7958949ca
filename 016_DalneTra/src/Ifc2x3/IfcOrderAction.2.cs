/*
 * Adds one required identifier to the task it extends and reads it from STEP, prints it and passes
 * it to a transfer target, each time after the inherited IfcTask attributes.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOrderAction : IfcTask
    {
        
        private IfcIdentifier actionID;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(actionID, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCORDERACTION";
        }

        public IfcIdentifier ActionID { get { return actionID; } /* required : IfcIdentifier */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            // ActionID is the only attribute read here, so at the outermost level it is the last
            // one in the record and takes KommaParen.
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            string s;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                actionID = new IfcIdentifier(s);
            }
        }

        /// <summary>
        /// Only the outermost call opens and closes the entity on the transfer target, and nothing
        /// is sent if EntityBegin returns false. The nested base calls add the inherited
        /// attributes, ActionID follows, and TransferAttached runs just before EntityEnd.
        /// </summary>
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            TypeTransferData(ts, actionID, "ActionID");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
