/*
 * Evaporator occurrence entity whose single optional predefined-type enum is read, printed and
 * transferred after the inherited energy-conversion-device attributes. In each case the outermost
 * call handles entity begin and end.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcEvaporator : IfcEnergyConversionDevice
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
			return "IFCEVAPORATOR";
		}

		public IfcEvaporatorTypeEnum PredefinedType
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
			// Optional attribute: a false return leaves predefinedType unchanged. Unrecognised
			// text makes TryParse assign the enum's default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out rsEnum))
				Enum.TryParse<IfcEvaporatorTypeEnum>(rsEnum, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Subclass-level work happens with nesting raised, so only this outermost frame calls
			// EntityBegin, TransferAttached and EntityEnd.
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;

			ts.nesting++;

			base.TransferData(ts);

			ts.nesting--;
			// With IgnoreEnumsNotSet false, every value including not_set is written under the
			// name "PredefinedType".
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcEvaporatorTypeEnum.not_set)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
	// public class IfcEvaporator

}	// namespace DalneTra.Ifc4
