/*
 * Reads, debug-prints and transfers a control entity whose own attribute is a single label. The
 * base class handles the inherited attributes first, with the shared nesting counter raised so the
 * base knows it is not the outermost record. Only the outermost call prints the closing
 * parenthesis, chooses the closing delimiter, or opens and closes the transfer entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPerformanceHistory : IfcControl 
    {
		private IfcLabel lifeCyclePhase;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(lifeCyclePhase, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPERFORMANCEHISTORY";
		}

		public IfcLabel LifeCyclePhase { get { return lifeCyclePhase; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The label is the last attribute, so when this entity is the outermost record
			// (nesting 0) the label ends at the closing parenthesis instead of a comma.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;

			string sbuf;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
				lifeCyclePhase = new IfcLabel(sbuf);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting==0)
            {
                if (!ts.EntityBegin(TypeString())) return;
            }

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			IfcBase.TypeTransferData(ts, lifeCyclePhase, "LifeCyclePhase");

            if (ts.nesting==0)
            {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
    }
}
