/*
 * Reads, debug-prints and transfers a control entity carrying one identifier, handling the base
 * class first with the nesting counter raised. Only the outermost call prints the closing
 * parenthesis, or begins the transfer entity and, after writing, attaches related data and ends
 * it.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPermit : IfcControl 
    {
		private IfcIdentifier permitID;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(permitID, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPERMIT";
		}

		public IfcIdentifier PermitID { get { return permitID; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The identifier closes the record at nesting 0, so it is read up to the closing
			// parenthesis.
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;

			string sbuf;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
				permitID = new IfcIdentifier(sbuf);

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
			IfcBase.TypeTransferData(ts, permitID, "PermitID");

            if (ts.nesting==0)
            {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
    }
}
