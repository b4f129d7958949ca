/*
 * A construction resource naming a subcontractor, held as an actor select, and an optional job
 * description text. ReadStep reads both after the base attributes, with the description ending the
 * record at nesting 0. DoDebug and TransferData emit both after the base output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcSubContractResource : IfcConstructionResource {
		private IfcActorSelect subContractor;
		private IfcText jobDescription;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(subContractor, ref ds.firstAttrib);
			IfcType.DebugType(jobDescription, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSUBCONTRACTRESOURCE";
		}

		public IfcActorSelect SubContractor { get { return subContractor; } }

		public IfcText JobDescription { get { return jobDescription; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			IfcBase inst;
			// The subcontractor may be an entity id or a named type, and either result is wrapped
			// in IfcActorSelect. Nothing is stored when the read returns false.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out inst))
				subContractor = new IfcActorSelect(inst);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				jobDescription = new IfcText(attrib);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Both attributes are handed to the IfcBase helpers under their names, after the base
			// attributes and before attached data.
			IfcBase.SelectTransferData(ts, subContractor, "SubContractor");
			IfcBase.TypeTransferData(ts, jobDescription, "JobDescription");
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}
