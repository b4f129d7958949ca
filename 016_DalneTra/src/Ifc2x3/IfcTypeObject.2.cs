/*
 * Adds an optional applicable-occurrence label and an optional set of property set ids to an
 * object definition. ReadStep reads them after the base attributes, DoDebug prints both, and
 * TransferData passes on the label.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTypeObject : IfcObjectDefinition {
		private IfcLabel applicableOccurrence;
		private SetOf_IfcPropertySetDefinition_1_n hasPropertySets;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(applicableOccurrence, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(HasPropertySets, ref ds.firstAttrib)) {
				foreach (IfcId id in HasPropertySets) DebugIfcId(id, ref first);
				Console.Write(')');
			}
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTYPEOBJECT"; }

		public IfcLabel ApplicableOccurrence { get { return applicableOccurrence; } }
		public SetOf_IfcPropertySetDefinition_1_n HasPropertySets { get { return hasPropertySets; } }


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string s;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s)) applicableOccurrence = new IfcLabel(s);
			// The switch comes before the list, so the list, as the last attribute, takes the
			// closing delimiter through ReadListEnd at nesting 0. The items inside always use a
			// comma or a parenthesis.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				hasPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
				bool lastItem = false;
				// Ids are stored unresolved, and items the helper does not read are not added.
				while(!lastItem) {
					IfcId id;
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref lastItem)) hasPropertySets.Add(id);
				}
				rs.reader.ReadListEnd(delim);
			}
		}

		/// <summary>
		/// Only the label goes to ts here. It comes after the base attributes and, at nesting 0,
		/// before the attached data.
		/// </summary>
		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, applicableOccurrence, "ApplicableOccurrence");
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
