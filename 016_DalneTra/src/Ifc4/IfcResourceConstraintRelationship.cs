/*
 * Links one constraint id to a set of resource objects, each held as a select that may be an id or
 * a named type. After the base attributes, ReadStep reads the constraint and then the list.
 * DoDebug prints them in that order, and GetRelatingConstraint resolves the constraint through
 * ifcDB.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcResourceConstraintRelationship : IfcResourceLevelRelationship
	{
		IfcId relatingConstraint;
		SetOf_IfcResourceObjectSelect_1_n relatedResourceObjects;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugIfcId(relatingConstraint, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(RelatedResourceObjects, ref ds.firstAttrib))
			{
				foreach (IfcResourceObjectSelect entity in RelatedResourceObjects)
					DebugSelect(entity, ref first);
				System.Console.Write(")");
			}

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRESOURCECONSTRAINTRELATIONSHIP";
		}
		public IfcId RelatingConstraint { get { return relatingConstraint; } }
		public IfcConstraint GetRelatingConstraint()
		{
			// Gives null when the id is absent or the entity is not an IfcConstraint.
			if (relatingConstraint != null)
				return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
			return null;
		}
		public SetOf_IfcResourceObjectSelect_1_n RelatedResourceObjects { get { return relatedResourceObjects; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingConstraint);

			// The list is the last attribute, so at nesting 0 its delimiter also closes the
			// entity.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				relatedResourceObjects = new SetOf_IfcResourceObjectSelect_1_n();
				bool last = false;

				while (!last)
				{
					// Elements are read with KommaParen. When the closing parenthesis sets last
					// the loop stops, and ReadListEnd then consumes the delimiter chosen above.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var value, ref last))
						relatedResourceObjects.Add(new IfcResourceObjectSelect(value));
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}
	}
}
