/*
 * Adds an optional list of representation map ids and an optional tag label to a type object.
 * ReadStep reads them after the IfcTypeObject attributes, so those come first in the STEP record;
 * DoDebug prints both, and TransferData passes on the tag.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTypeProduct : IfcTypeObject {
		private ListOf_IfcRepresentationMap_1_n representationMaps;
		private IfcLabel tag;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(RepresentationMaps, ref ds.firstAttrib)) {
				foreach (IfcId id in RepresentationMaps) DebugIfcId(id, ref first);
				Console.Write(')');
			}
			IfcType.DebugType(tag, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTYPEPRODUCT"; }

		public ListOf_IfcRepresentationMap_1_n RepresentationMaps { get { return representationMaps; } }
		public IfcLabel Tag { get { return tag; } }


		public override  void ReadStep(IfcReadStruct rs) {
			// With nesting raised, IfcTypeObject reads its property set list with a plain comma
			// delimiter, which leaves room for these two attributes.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// The list is read with a plain comma because tag follows it. Item ids are kept
			// unresolved.
			if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
				representationMaps = new ListOf_IfcRepresentationMap_1_n();
				bool lastItem = false;
				while(!lastItem) {
					IfcId id;
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref lastItem)) representationMaps.Add(id);
				}
				rs.reader.ReadListEnd(delim);
			}
			string s;
			// For example, a standalone IfcTypeProduct read at nesting 0 lets tag end with the
			// closing parenthesis, while under a subclass tag ends with a comma.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s)) tag = new IfcLabel(s);
		}

		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, tag, "Tag");
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
