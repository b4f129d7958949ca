/*
 * Engine type entity whose one required predefined-type enum follows the inherited device-type
 * attributes. This order holds in STEP reading, in debug output and in transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEngineType : IfcEnergyConversionDeviceType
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
			return "IFCENGINETYPE";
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
			// This enum is read as Required, where IfcEngine reads its own as Optional. The
			// delimiter still depends on whether this class is the outermost reader.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out rsEnum))
				Enum.TryParse<IfcEngineTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only a top-level call begins the entity. If EntityBegin returns false, nothing is
			// written and the method returns.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			// Raising nesting also lets IfcEnergyConversionDeviceType forward its base attributes,
			// since that class writes nothing when it sees nesting 0.
			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEngineTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEngineType

}	// namespace DalneTra.Ifc4
