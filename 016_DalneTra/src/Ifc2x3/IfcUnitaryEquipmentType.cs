/*
 * Reads, prints and exports the predefined type of unitary equipment after the inherited energy
 * conversion device type attributes. Each method raises nesting around its base call. Only the
 * outermost call writes the closing parenthesis, picks the closing delimiter, or begins, attaches
 * and ends the exported entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcUnitaryEquipmentType : IfcEnergyConversionDeviceType
	{
		private IfcUnitaryEquipmentTypeEnum predefinedType;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCUNITARYEQUIPMENTTYPE"; }

		public IfcUnitaryEquipmentTypeEnum PredefinedType { get { return predefinedType; } }

		#region ReadStep

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			// A value that fails to parse leaves predefinedType at the enum's default, which
			// TransferData then skips when IgnoreEnumsNotSet returns true.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string val))
				Enum.TryParse(val, out predefinedType);
		}
		#endregion

		#region TransferData

		public override void TransferData(IfcTransfer ts)
		{
			if(ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcUnitaryEquipmentTypeEnum))
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion
	}
}
