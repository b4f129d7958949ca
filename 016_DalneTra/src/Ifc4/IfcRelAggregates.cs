/*
 * An aggregation relationship is read from a STEP record: after the inherited attributes it stores
 * the whole as one entity id and the parts as a set of ids, and resolves the whole on request
 * through ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcRelAggregates : IfcRelDecomposes
	{
		// Attributes

		private IfcId                     relatingObject;
		private SetOf_IfcObjectDefinition_1_n relatedObjects;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugIfcId(relatingObject, ref ds.firstAttrib);

			bool first = true;
			if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcId e in RelatedObjects)
					DebugIfcId(e, ref first);
				Console.Write(")");
			}

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                    TypeString() {return "IFCRELAGGREGATES";}

		public IfcId                              RelatingObject {get {return relatingObject;}}
		public IfcObjectDefinition                GetRelatingObject()
		{
			// Returns null when no id was read or when the stored entity is not an
			// IfcObjectDefinition, since "as" yields null on a type mismatch.
			return relatingObject== null ? null : ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition;
		}
		public SetOf_IfcObjectDefinition_1_n      RelatedObjects {get {return relatedObjects;}}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			ReadNextIfcId(rs, RStepOccurrence.Required, ed, ref relatingObject);

			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			// RelatedObjects is the last attribute, so only the list end uses the
			// nesting-dependent delimiter; items are read one by one until stopLoop is set.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, ed))
			{
				relatedObjects = new SetOf_IfcObjectDefinition_1_n();
				bool stopLoop = false;
				while (!stopLoop)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId e, ref stopLoop))
						relatedObjects.Add(e);
				rs.reader.ReadListEnd(ed);
			}
		}
	}

}
