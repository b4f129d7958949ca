/*
 * Carries an optional applicable-occurrence label and an optional set of property set references
 * on top of the inherited object definition attributes. ReadStep reads both after the base
 * attributes and DoDebug prints both. TransferData exports only the label, through the shared type
 * helper.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcTypeObject : IfcObjectDefinition
	{
		private IfcLabel applicableOccurrence;
		private SetOf_IfcPropertySetDefinition_1_n hasPropertySets;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(applicableOccurrence, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(HasPropertySets, ref ds.firstAttrib))
			{
				foreach (IfcId prop in HasPropertySets)
					DebugIfcId(prop, ref first);
				Console.Write(")");
			}
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCTYPEOBJECT"; }

		public IfcLabel ApplicableOccurrence { get { return applicableOccurrence; } }

		public SetOf_IfcPropertySetDefinition_1_n HasPropertySets { get { return hasPropertySets; } }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string val))
				applicableOccurrence = new IfcLabel(val);
			// The delimiter switches before the list because the property set list is the last
			// attribute of this class; when a subclass reads through base, nesting stays above
			// zero and Komma is kept.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			// When this optional list is omitted, hasPropertySets stays unassigned.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
			{
				hasPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
				bool last = false;
				while (!last)
				{
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId prop, ref last))
						hasPropertySets.Add(prop);
				}
				rs.reader.ReadListEnd(del);
			}
		}
		#endregion

		#region TransferData

		public override void TransferData(IfcTransfer ts)
		{
			// At the outermost level, a false return from EntityBegin skips the whole entity, base
			// attributes included.
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, applicableOccurrence, "ApplicableOccurrence");
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion
	}
}
