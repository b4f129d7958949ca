/*
 * Evaporator type entity that appends one required predefined-type enum to the
 * distribution-flow-element-type attributes. It does so for STEP reading, debug printing and
 * transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEvaporatorType : IfcEnergyConversionDeviceType
	{
		private IfcEvaporatorTypeEnum predefinedType;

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
			return "IFCEVAPORATORTYPE";
		}

		public IfcEvaporatorTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// nesting is raised only for the duration of the base read. When it is back at 0 here,
			// this class is reading the entity's final attribute.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string rsEnum;
			// Required occurrence is passed to ReadNextEnum. The result is parsed with TryParse,
			// whose boolean outcome is not checked.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out rsEnum))
				Enum.TryParse<IfcEvaporatorTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Nothing is written when EntityBegin declines the entity at top level.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEvaporatorTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				// TransferAttached and EntityEnd run once, in the outermost frame, after all own
				// and inherited attributes.
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEvaporatorType

}	// namespace DalneTra.Ifc4
