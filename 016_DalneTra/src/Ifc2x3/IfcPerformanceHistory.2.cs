/*
 * Adds a required life cycle phase label to the control it extends, with reading from STEP, debug
 * printing and transfer of that label after the inherited attributes.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPerformanceHistory : IfcControl
    {
        
        private IfcLabel lifeCyclePhase;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(lifeCyclePhase, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPERFORMANCEHISTORY";
        }

        public IfcLabel LifeCyclePhase { get { return lifeCyclePhase; } /* required : IfcLabel */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            // LifeCyclePhase is the only attribute here, so it is the last one and takes
            // KommaParen when no subclass is reading.
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            string s;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                lifeCyclePhase = new IfcLabel(s);
            }
        }

        /// <summary>
        /// The outermost call opens the entity and stops if EntityBegin returns false. The base
        /// classes then add their attributes at a raised nesting level, LifeCyclePhase is added,
        /// and TransferAttached and EntityEnd close the entity.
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
            TypeTransferData(ts, lifeCyclePhase, "LifeCyclePhase");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
