/*
 * Holds two optional labels for a representation context. They are read from a STEP entity without
 * calling the base ReadStep and printed in the same order by DoDebug.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRepresentationContext : IfcEntity
	{
		IfcLabel contextIdentifier;
		IfcLabel contextType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;   // General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;   // restore

			IfcType.DebugType(contextIdentifier, ref ds.firstAttrib);
			IfcType.DebugType(contextType, ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(" ... ");  // Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCREPRESENTATIONCONTEXT";
		}
		public IfcLabel ContextIdentifier { get { return contextIdentifier; } }
		public IfcLabel ContextType { get { return contextType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var text))
				contextIdentifier = new IfcLabel(text);

			// contextType is the last attribute, so at nesting 0 its read closes the entity. When
			// a subclass reads further attributes, a comma is expected instead.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out text))
				contextType = new IfcLabel(text);
		}
	}
}
