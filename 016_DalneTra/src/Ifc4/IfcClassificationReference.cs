/*
 * Classification reference that adds an optional source, description and sort key after the
 * external-reference attributes. ReadStep reads the base with nesting raised and then the three
 * attributes in order; DoDebug prints them in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcClassificationReference : IfcExternalReference
	{
		private IfcClassificationReferenceSelect referencedSource;  // OPTIONAL IfcClassification or IfcClassificationReference
		private IfcText description; // OPTIONAL
		private IfcIdentifier sort; // OPTIONAL

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(referencedSource, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			IfcType.DebugType(sort, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCLASSIFICATIONREFERENCE"; }

		public IfcClassificationReferenceSelect ReferencedSource { get { return referencedSource; } }
		public IfcText Description { get { return description; } }
		public IfcIdentifier Sort { get { return sort; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The source may arrive as an entity id or as a named type, so it is read as IfcBase
			// first and then wrapped in the select.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase val))
			{
				referencedSource = new IfcClassificationReferenceSelect(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string buf))
			{
				description = new IfcText(buf);
			}
			// Sort is the last attribute, so the delimiter switches to KommaParen just before it
			// when no subclass is reading.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out buf))
			{
				sort = new IfcIdentifier(buf);
			}
		}
	} // class IfcClassificationReference
} // namespace DalneTra.Ifc4
