/*
 * Holds a representation read from a STEP entity: a context id, two optional labels and a required
 * set of item ids. ReadStep reads these four straight from the reader without calling the base
 * ReadStep. DoDebug prints them in the same order, and GetContextOfItems resolves the context
 * through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRepresentation : IfcEntity
	{
		IfcId contextOfItems;
		IfcLabel representationIdentifier;
		IfcLabel representationType;
		SetOf_IfcRepresentationItem_1_n items;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;   // General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;   // restore

			DebugIfcId(contextOfItems, ref ds.firstAttrib);
			IfcType.DebugType(representationIdentifier, ref ds.firstAttrib);
			IfcType.DebugType(representationType, ref ds.firstAttrib);
			// An own flag, so separators inside the list start fresh instead of following
			// ds.firstAttrib.
			bool first = true;
			if (DebugListOpen(Items, ref ds.firstAttrib))
			{
				foreach (IfcId entity in Items)
					DebugIfcId(entity, ref first);
				System.Console.Write(")");
			}
			// At top level the printed line ends with " ... " rather than a closing parenthesis.
			if (ds.nesting == 0)
				System.Console.WriteLine(" ... ");  // Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCREPRESENTATION";
		}
		public IfcId ContextOfItems { get { return contextOfItems; } }
		public IfcRepresentationContext GetContextOfItems()
		{
			if (contextOfItems != null)
				return ifcDB.GetEntity(contextOfItems.DbId) as IfcRepresentationContext;
			return null;
		}
		public IfcLabel RepresentationIdentifier { get { return representationIdentifier; } }
		public IfcLabel RepresentationType { get { return representationType; } }
		public SetOf_IfcRepresentationItem_1_n Items { get { return items; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref contextOfItems);
			// text is reused for both labels; a label that is not read stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var text))
				representationIdentifier = new IfcLabel(text);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out text))
				representationType = new IfcLabel(text);

			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				items = new SetOf_IfcRepresentationItem_1_n();
				bool last = false;

				while (!last)
				{
					// Each item ends at a comma or the closing parenthesis, which sets last. An
					// item that is not read is skipped rather than added as null.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var itemId, ref last))
						items.Add(itemId);
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}
	}
}
