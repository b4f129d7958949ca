/*
 * Adds one predefined-type enum to the inherited attributes of a type record, and reads, prints
 * and transfers it after the base class's data.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcSensorType : IfcDistributionControlElementType
	{
		// PredefinedType
		private IfcSensorTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSENSORTYPE";
		}

		public IfcSensorTypeEnum PredefinedType
		{
			get { return this.predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			RStepDelimiter ending = RStepDelimiter.Komma;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The enum is the only own attribute and so also the last. Its delimiter is chosen
			// before reading it: KommaParen when this is the outermost record.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            String attrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ending, out attrib))
            {
                // Unrecognized text leaves predefinedType at the enum's default value, because
                // TryParse's result is not checked.
                Enum.TryParse<IfcSensorTypeEnum>(attrib, out this.predefinedType);
            }
		}

		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(this.TypeString())))
			{
				return;
			}

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet is true, a value of None is left out. In every other case the
			// enum name from ToString("G") is sent.
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcSensorTypeEnum.None)
			{
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			}

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

}
