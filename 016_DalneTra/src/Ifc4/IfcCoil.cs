/*
 * Coil occurrence with an optional predefined-type enum after the energy-conversion-device
 * attributes. DoDebug, ReadStep and TransferData each handle the base first with nesting raised,
 * then the enum.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCoil : IfcEnergyConversionDevice
	{
		private IfcCoilTypeEnum predefinedType; // : IfcCoilTypeEnum OPTIONAL;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// ToString("G") prints the member name, or the number when the value matches no
			// member.
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCOIL"; }

		public IfcCoilTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string buf))
			{
				Enum.TryParse(buf, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When unset enums are ignored, a coil whose type is still 0 adds no PredefinedType
			// entry.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	} // class IfcCoil
} // namespace DalneTra.Ifc4
