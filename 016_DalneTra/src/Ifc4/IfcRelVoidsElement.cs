/*
 * Records that an opening element voids a host element, holding both as ids read from a STEP
 * entity. Besides ReadStep, DoDebug and the two lookup methods, Prepare passes the opening id to
 * the host, so the host entity carries its attached openings.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelVoidsElement : IfcRelDecomposes
	{
		IfcId relatingBuildingElement;
		IfcId relatedOpeningElement;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
			DebugIfcId(relatedOpeningElement, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELVOIDSELEMENT";
		}
		public IfcId RelatingBuildingElement { get { return relatingBuildingElement; } }
		public IfcElement GetRelatingBuildingElement()
		{
			if (relatingBuildingElement != null)
				return ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement;
			return null;
		}
		public IfcId RelatedOpeningElement { get { return relatedOpeningElement; } }
		public IfcFeatureElementSubtraction GetRelatedOpeningElement()
		{
			if (relatedOpeningElement != null)
				return ifcDB.GetEntity(relatedOpeningElement.DbId) as IfcFeatureElementSubtraction;
			return null;
		}

		/// <summary>
		/// A relation without a host id adds nothing. The opening id is passed on as stored,
		/// without a lookup.
		/// </summary>
		public override void Prepare(IfcPrepareStruct ps)
		{
			if (relatingBuildingElement is not null)
			{
				ifcDB.GetEntity(relatingBuildingElement.DbId).AddToAttachedOpenings(relatedOpeningElement);
			}
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingBuildingElement);

			// The opening id is the final attribute, so at nesting 0 it is read with KommaParen
			// and closes the entity.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedOpeningElement);
		}
	}
}
