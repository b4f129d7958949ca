/*
 * Holds a solar device whose single own attribute is a predefined-type enum, read after the base
 * attributes. DoDebug prints it, and TransferData sends it inside an entity that only the
 * outermost call opens, fills with attached data and closes.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSolarDevice : IfcEnergyConversionDevice
	{
		IfcSolarDeviceTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSOLARDEVICE";
		}

		public IfcSolarDeviceTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter deli = RStepDelimiter.Komma;
			// The optional enum is the last attribute, so it uses KommaParen when outermost.
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, deli, out string a))
			{
				// A value that does not parse sets the enum's default value.
				_ = Enum.TryParse(a, out predefinedType);
			}

		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// NOTDEFINED is sent unless the transfer ignores unset enums.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcSolarDeviceTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}
