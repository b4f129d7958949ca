/*
 * Adds a required predefined type enum to the distribution control element type. ReadStep reads it
 * after the base attributes, with the closing delimiter at nesting zero. As the outermost call,
 * TransferData opens the entity, transfers the base fields and adds the enum unless it is ignored
 * as unset. It then attaches data and closes the entity.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcControllerType : IfcDistributionControlElementType
	{
		private IfcControllerTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCCONTROLLERTYPE";
		}

		public IfcControllerTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string attrib))
			{
				// On unmatched text TryParse sets the type to the enum's default.
				Enum.TryParse(attrib, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Skipped only when the transfer ignores unset enums and the value is the enum's
			// default.
			if (!(ts.IgnoreEnumsNotSet() && default(IfcControllerTypeEnum) == predefinedType))
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
