/*
 * Holds the optional name and description that resource-level relationship entities carry, reads
 * them from a STEP attribute list and prints them for debugging. ReadStep calls no base reader, so
 * these two values are the first attributes it consumes. A caller that raises the reader's nesting
 * first gets a plain comma after the description.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcResourceLevelRelationship : IfcEntity
	{
		private IfcLabel name;
		private IfcText description;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");

        }

		public override string TypeString()
		{
			return "IFCRESOURCELEVELRELATIONSHIP";
		}
		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string value))
				name = new IfcLabel(value);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value))
				description = new IfcText(value);
		}
	}
}
