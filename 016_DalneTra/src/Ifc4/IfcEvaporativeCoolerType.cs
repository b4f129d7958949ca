/*
 * Evaporative cooler type entity carrying one required predefined-type enum after the inherited
 * device-type attributes. Debug output and transfer append the enum in the same position.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEvaporativeCoolerType : IfcEnergyConversionDeviceType
	{
		private IfcEvaporativeCoolerTypeEnum predefinedType;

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
			return "IFCEVAPORATIVECOOLERTYPE";
		}

		public IfcEvaporativeCoolerTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// The increment makes base classes see a non-zero level, so only this class, when
			// outermost, chooses KommaParen for the last attribute.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string rsEnum;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out rsEnum))
				Enum.TryParse<IfcEvaporativeCoolerTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// A false result from EntityBegin aborts the transfer before any attribute is written.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			// At nesting 1, IfcEnergyConversionDeviceType passes through to its own base, because
			// it returns early only at level 0.
			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			// The enum is dropped only when both conditions hold: unset enums are being ignored
			// and the value equals not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEvaporativeCoolerTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEvaporativeCoolerType

}	// namespace DalneTra.Ifc4
