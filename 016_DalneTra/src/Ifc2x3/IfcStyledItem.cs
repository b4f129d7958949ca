/*
 * A representation item holding an optional reference to another item, a required set of style
 * assignment ids and an optional label. ReadStep reads them in that order after the base
 * attributes, and DoDebug prints them the same way. GetItem resolves the item reference through
 * ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStyledItem : IfcRepresentationItem {
		private IfcId item;
		private SetOf_IfcPresentationStyleAssignment_1_n styles;
		private IfcLabel name;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(item, ref ds.firstAttrib);
			bool comma = true;
			if (IfcEntity.DebugListOpen(Styles, ref ds.firstAttrib)) {
				// Styles holds ids, and each one is printed as a reference using the list's own
				// separator flag.
				foreach (IfcId entity in Styles)
					DebugIfcId(entity, ref comma);
				Console.Write(")");
			}
			IfcType.DebugType(name, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTYLEDITEM";
		}

		public IfcId Item { get { return item; } }

		public IfcRepresentationItem GetItem() {
			// Returns null for an absent id, or when the looked-up entity is not an
			// IfcRepresentationItem.
			if (item != null)
				return ifcDB.GetEntity(item.DbId) as IfcRepresentationItem;
			return null;
		}

		public SetOf_IfcPresentationStyleAssignment_1_n Styles { get { return styles; } }

		public IfcLabel Name { get { return name; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref item);
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				styles = new SetOf_IfcPresentationStyleAssignment_1_n();
				bool end = false;
				while (!end) {
					IfcId inst;
					// Each id is read up to a comma or closing parenthesis. Only successful reads
					// are added, and end stops the loop.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out inst, ref end))
						styles.Add(inst);
				}
				rs.reader.ReadListEnd(delim);
			}
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
				name = new IfcLabel(attrib);
		}

	}

}
