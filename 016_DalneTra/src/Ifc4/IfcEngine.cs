/*
 * Reads, prints and transfers an engine entity. Its only own attribute is an optional
 * predefined-type enum, which follows the inherited device attributes in STEP, in debug output and
 * in transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEngine : IfcEnergyConversionDevice
	{
		private IfcEngineTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCENGINE";
		}

		public IfcEngineTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string rsEnum;
			// TryParse always assigns its out argument. So when the enum text is present but not
			// recognised, predefinedType becomes the enum's default value instead of keeping a
			// previous value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out rsEnum))
				Enum.TryParse<IfcEngineTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			// The enum is skipped only when the transfer asks to ignore unset enums and the value
			// is not_set. In every other case its name is written, using the "G" format.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEngineTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEngine

}	// namespace DalneTra.Ifc4
