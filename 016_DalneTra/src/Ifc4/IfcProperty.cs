/*
 * Property base holding a required Name identifier and an optional Specification text, read after
 * the inherited property abstraction attributes. ReadStep and DoDebug behave the same in both
 * schema branches. TransferData differs only in the key used for the text: "Description" for Ifc4
 * and "Specification" otherwise. All three run the base class first.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcProperty"
	public class IfcProperty : IfcPropertyAbstraction
	{
		#region "Attributes"
		private IfcIdentifier? name;
		private IfcText? specification;   // Edition 4: Description
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(specification, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			if (ds.IsIfcSchema4())
			{
				DoDebug4(ref ds);
				return;
			}

			// Nesting is raised so the base's closing output is suppressed and only the outermost
			// call ends the line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(specification, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCPROPERTY"; }
		public IfcIdentifier? Name { get { return name; } }
		public IfcText? Specification { get { return specification; } }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCPROPERTYABSTRACTION
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCPROPERTY
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string? nameText))
                name = new IfcIdentifier(nameText);
			// Name was read with Komma because Specification always follows it, so only
			// Specification, the last attribute, can switch to KommaParen.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? specificationText))
                specification = new IfcText(specificationText);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCPROPERTYABSTRACTION
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCPROPERTY
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string? nameText))
                name = new IfcIdentifier(nameText);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? specificationText))
                specification = new IfcText(specificationText);
		}
		#endregion

		#region "Transfer data"
		protected void TransferData4(IfcTransfer ts)
		{
			// With nestingProperty at 0 nothing is transferred, not even the base class data.
			if (ts.nestingProperty == 0) return;

			base.TransferData(ts);
			// The same field as in the older branch, sent under the Ifc4 attribute name.
			IfcBase.TypeTransferData(ts, specification, "Description");
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.IsIfcSchema4())
			{
				TransferData4(ts);
				return;
			}

			// Same guard as the Ifc4 branch: it returns before the base transfer when
			// nestingProperty is 0.
			if (ts.nestingProperty == 0) return;

			base.TransferData(ts);
			IfcBase.TypeTransferData(ts, specification, "Specification");
		}
		#endregion

	}
	#endregion
}
