/*
 * Coil type whose predefined-type enum is required. The enum follows the
 * energy-conversion-device-type attributes in debug output, STEP reading and transfer, and only
 * the outermost call closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCoilType : IfcEnergyConversionDeviceType
	{
		private IfcCoilTypeEnum predefinedType; // PredefinedType : IfcCoilTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCOILTYPE"; }

		public IfcCoilTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string buf))
			{
				// TryParse sets the enum to 0 when the text names no member, so an unknown value
				// looks the same as an unset one.
				Enum.TryParse(buf, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// A false EntityBegin at the outermost level skips the base attributes, the enum and
			// the attached data.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	} // class IfcCoilType
} // namespace DalneTra.Ifc4
