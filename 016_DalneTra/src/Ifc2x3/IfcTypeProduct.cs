/*
 * Extends the type object with an optional ordered list of representation map references and an
 * optional tag label. ReadStep reads the list and then the tag after the inherited attributes, and
 * DoDebug prints them in that order. TransferData exports the tag after the base attributes; at
 * nesting zero it also transfers attached data and ends the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcTypeProduct : IfcTypeObject
	{
		private ListOf_IfcRepresentationMap_1_n representationMaps;
		private IfcLabel tag;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(RepresentationMaps, ref ds.firstAttrib))
			{
				foreach (IfcId repr in RepresentationMaps)
					DebugIfcId(repr, ref first);
				Console.Write(")");
			}
			DebugType(tag, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCTYPEPRODUCT"; }

		public ListOf_IfcRepresentationMap_1_n RepresentationMaps { get { return representationMaps; } }

		public IfcLabel Tag { get { return tag; } }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The list is read with Komma regardless of nesting because the tag follows it; only
			// the tag can close the record.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
			{
				representationMaps = new ListOf_IfcRepresentationMap_1_n();
				bool last = false;
				while (!last)
				{
					// Items are collected until the helper flags the last one; an item it does not
					// return is not added.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId repr, ref last))
						representationMaps.Add(repr);
				}
				rs.reader.ReadListEnd(del);
			}
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string val))
				tag = new IfcLabel(val);
		}
		#endregion

		#region TransferData

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, tag, "Tag");
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion
	}
}
