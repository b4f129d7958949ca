/*
 * Reads, prints and transfers a railing's optional predefined type enum after the inherited
 * building element attributes. The nesting counters let only the outermost class end the record,
 * print the closing parenthesis and wrap the transfer in EntityBegin and EntityEnd.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcRailing : IfcBuildingElement
	{
		private IfcRailingTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			IfcEntity.DebugEnum(PredefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCRAILING";
		}

		public IfcRailingTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		/*
		PredefinedType : OPTIONAL IfcRailingTypeEnum;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen; }

			// When the read gives no value, predefinedType keeps its zero default, the same as for
			// text that Enum.TryParse cannot match; transfer then skips it when IgnoreEnumsNotSet
			// is true.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				if (ts.EntityBegin(TypeString()) == false) { return; }
			}

			ts.nesting += 1;
			base.TransferData(ts);
			ts.nesting -= 1;

			if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
			{
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			}

			if (ts.nesting == 0)
			{
				TransferAttached(ts); 
				ts.EntityEnd();
			}
		}

	}

}
