/*
 * Reads and prints an IFCRELASSIGNS record. After the inherited relationship attributes comes a
 * required list of object definition references, then an optional RelatedObjectsType text kept as
 * an IfcStrippedOptional. ReadStep raises reader nesting around the base read, so only the
 * outermost class uses the closing delimiter on its last attribute. The Ifc4 and older branches do
 * the same steps.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcRelAssigns"
	public class IfcRelAssigns : IfcRelationship
	{
		#region "Attributes"
		// RelatedObjects
		private SetOf_IfcObjectDefinition_1_n? relatedObjects;
		// RelatedObjectsType
		private IfcStrippedOptional? relatedObjectsType;
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Local separator flag for list members, kept apart from ds.firstAttrib, which tracks
			// the separators between attributes.
			bool firstEmpty = true;
			if (IfcEntity.DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcId rel in RelatedObjects)
					DebugIfcId(rel, ref firstEmpty);
				Console.Write(")");
			}
			// RelatedObjectsType is printed after the list whether or not the list itself was
			// printed.
			IfcType.DebugType(relatedObjectsType, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			if (ds.IsIfcSchema4())
			{
				DoDebug4(ref ds);
				return;
			}

			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstEmpty = true;
			if (IfcEntity.DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcId rel in RelatedObjects)
					DebugIfcId(rel, ref firstEmpty);
				Console.Write(")");
			}
			IfcType.DebugType(relatedObjectsType, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCRELASSIGNS"; }
		public SetOf_IfcObjectDefinition_1_n? RelatedObjects { get { return relatedObjects; } }
		public IfcStrippedOptional? RelatedObjectsType { get { return relatedObjectsType; } }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCRELATIONSHIP
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The list must be present. Members are read with KommaParen until ReadIfcId sets
			// last, and a member for which ReadIfcId returns false is not added. The list end uses
			// Komma because RelatedObjectsType still follows.
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCRELASSIGNS
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedObjects = new SetOf_IfcObjectDefinition_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? objectId, ref last))
						relatedObjects.Add(objectId);
				}
				rs.reader.ReadListEnd(delim);
			}
			// Example: an IFCRELASSIGNS record read directly has nesting 0 here and reads
			// RelatedObjectsType with KommaParen. A subclass calling in at nesting 1 keeps Komma.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? sbuf))
                relatedObjectsType = new IfcStrippedOptional(sbuf);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCRELATIONSHIP
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCRELASSIGNS
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedObjects = new SetOf_IfcObjectDefinition_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? objectId, ref last))
						relatedObjects.Add(objectId);
				}
				rs.reader.ReadListEnd(delim);
			}
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? sbuf))
                relatedObjectsType = new IfcStrippedOptional(sbuf);
		}
		#endregion
	}
	#endregion
}
