/*
 * Chiller type whose predefined-type enum is required, unlike the optional one on the occurrence.
 * Debug output, reading and transfer all process the inherited attributes first with nesting
 * raised and then the enum. Only the outermost call closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcChillerType : IfcEnergyConversionDeviceType
	{
		private IfcChillerTypeEnum predefinedType; // : IfcChillerTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCHILLERTYPE"; }

		public IfcChillerTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string buf))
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
			// The enum is written unless the transfer ignores unset enums and the value is still
			// 0. Zero is the default both for a fresh field and for a failed parse.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	} // class IfcChillerType
} // namespace DalneTra.Ifc4
