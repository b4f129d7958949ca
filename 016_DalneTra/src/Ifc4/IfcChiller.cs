/*
 * Chiller occurrence with an optional predefined-type enum added to the energy-conversion-device
 * attributes. DoDebug, ReadStep and TransferData each run the base first with nesting raised and
 * then handle the enum, so it always comes after the inherited attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcChiller : IfcEnergyConversionDevice
	{
		private IfcChillerTypeEnum predefinedType; // : IfcChillerTypeEnum OPTIONAL;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCHILLER"; }

		public IfcChillerTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string buf))
			{
				// Enum.TryParse sets predefinedType to 0 when the text matches no member, so an
				// unknown token reads the same as an unset one.
				Enum.TryParse(buf, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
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
	} // class IfcChiller
} // namespace DalneTra.Ifc4
