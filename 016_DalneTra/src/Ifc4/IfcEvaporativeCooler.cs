/*
 * Evaporative cooler occurrence with one optional predefined-type enum. ReadStep, DoDebug and
 * TransferData all place it after the inherited energy-conversion-device attributes, and the
 * outermost call in each handles opening and closing.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEvaporativeCooler : IfcEnergyConversionDevice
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
			return "IFCEVAPORATIVECOOLER";
		}

		public IfcEvaporativeCoolerTypeEnum PredefinedType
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
			// When ReadNextEnum reports no value, TryParse is skipped and the field keeps its
			// prior value. When the text is present but unrecognised, TryParse overwrites the
			// field with the enum's default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out rsEnum))
				Enum.TryParse<IfcEvaporativeCoolerTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// The outermost call brackets the whole entity with EntityBegin and EntityEnd. The
			// nested base calls run at nesting 1, so they only add attributes.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			// Example: with IgnoreEnumsNotSet true and the value not_set, no PredefinedType entry
			// is added. With IgnoreEnumsNotSet false, the value is written even when it is
			// not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEvaporativeCoolerTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEvaporativeCooler

}	// namespace DalneTra.Ifc4
