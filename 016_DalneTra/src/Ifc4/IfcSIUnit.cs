/*
 * Reads and prints an SI unit: first the inherited named-unit attributes, then an optional prefix
 * and a required unit name. Both are STEP enumerations parsed by Enum.TryParse.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{
	public class IfcSIUnit : IfcNamedUnit
	{
		private IfcSIPrefix prefix;
		private IfcSIUnitName name;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugEnum(prefix.ToString(), ref ds.firstAttrib);
			DebugEnum(name.ToString(), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

    	public override string TypeString()
		{
			return "IFCSIUNIT";
		}
		public IfcSIPrefix Prefix { get { return prefix; } }
		public IfcSIUnitName Name { get { return name; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// An absent or unparseable prefix leaves the field at its default value 0. DebugEnum
			// then prints whatever name that value has.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string value))
				Enum.TryParse<Enums.IfcSIPrefix>(value, out prefix);
			// The unit name is the last attribute, so it gets the closing delimiter when read at
			// top level.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value))
				Enum.TryParse<Enums.IfcSIUnitName>(value, out name);
		}
	}
}
