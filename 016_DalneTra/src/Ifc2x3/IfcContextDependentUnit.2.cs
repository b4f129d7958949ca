/*
 * Adds a required name to the named unit, read after the base attributes and printed after them by
 * DoDebug.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcContextDependentUnit : IfcNamedUnit
	{
		private IfcLabel name;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCCONTEXTDEPENDENTUNIT";
		}

		public IfcLabel Name
		{
			get { return name; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The name is the only attribute added here, so the delimiter is switched before
			// reading it; at nesting zero the name ends the record with the closing paren.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string attrib))
			{
				name = new IfcLabel(attrib);
			}
		}

	}
}
