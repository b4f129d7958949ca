/*
 * Links one system id to a set of spatial element ids read from a STEP entity. ReadStep reads the
 * system id and then the bracketed list, appending each id it reads. DoDebug prints both, and
 * GetRelatingSystem resolves the system through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelServicesBuildings : IfcRelConnects
	{
		IfcId relatingSystem;
		SetOf_IfcSpatialElement_1_n relatedBuildings;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;   // General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;   // restore

			DebugIfcId(relatingSystem, ref ds.firstAttrib);
			// A separate flag, so separators restart inside the list instead of following
			// ds.firstAttrib.
			bool first = true;
			if (DebugListOpen(RelatedBuildings, ref ds.firstAttrib))
			{
				foreach (IfcId entity in RelatedBuildings)
					DebugIfcId(entity, ref first);
				System.Console.Write(")");
			}
			if (ds.nesting == 0)
				System.Console.WriteLine(")");  // Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELSERVICESBUILDINGS";
		}
		public IfcId RelatingSystem { get { return relatingSystem; } }
		public IfcSystem GetRelatingSystem()
		{
			if (relatingSystem != null)
				return ifcDB.GetEntity(relatingSystem.DbId) as IfcSystem;
			return null;
		}
		public SetOf_IfcSpatialElement_1_n RelatedBuildings { get { return relatedBuildings; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingSystem);

			// The list is the last attribute, so at nesting 0 its end also closes the entity.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				relatedBuildings = new SetOf_IfcSpatialElement_1_n();
				bool last = false;

				while (!last)
				{
					// Each element ends with a comma or the closing parenthesis, and the
					// parenthesis sets last to stop the loop. ReadListEnd then consumes the
					// delimiter chosen above.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var buildingId, ref last))
						relatedBuildings.Add(buildingId);
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}
	}
}
