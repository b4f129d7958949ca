/*
 * Links a set of resource objects, each a select that may be an id or a named type, to one
 * approval id. ReadStep reads the list first and then the approval. DoDebug prints them in the
 * same order, and GetRelatingApproval resolves the approval through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcResourceApprovalRelationship : IfcResourceLevelRelationship
	{
		SetOf_IfcResourceObjectSelect_1_n relatedResourceObjects;
		IfcId relatingApproval;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			// The list keeps its own separator flag, while relatingApproval after it still uses
			// ds.firstAttrib.
			bool first = true;
			if (DebugListOpen(RelatedResourceObjects, ref ds.firstAttrib))
			{
				foreach (IfcResourceObjectSelect entity in RelatedResourceObjects)
					DebugSelect(entity, ref first);
				System.Console.Write(")");
			}
			DebugIfcId(relatingApproval, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRESOURCEAPPROVALRELATIONSHIP";
		}
		public SetOf_IfcResourceObjectSelect_1_n RelatedResourceObjects { get { return relatedResourceObjects; } }
		public IfcId RelatingApproval { get { return relatingApproval; } }
		public IfcApproval GetRelatingApproval()
		{
			if (relatingApproval != null)
				return ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The list is never the last attribute here, so it always opens with the comma
			// delimiter.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				relatedResourceObjects = new SetOf_IfcResourceObjectSelect_1_n();
				bool last = false;

				while (!last)
				{
					// Each element may be an id or a named type, so it is wrapped in
					// IfcResourceObjectSelect. The loop ends when the reader sets last at the
					// closing parenthesis.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var value, ref last))
						relatedResourceObjects.Add(new IfcResourceObjectSelect(value));
				}
				rs.reader.ReadListEnd(delimiter);
			}

			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingApproval);
		}
	}
}
