/*
 * Holds a slab type whose single own attribute is a predefined-type enum, read after the base
 * attributes. DoDebug prints it, and TransferData sends it inside an entity opened and closed only
 * at the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSlabType : IfcBuildingElementType
	{
		IfcSlabTypeEnum predefinedType;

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
			return "IFCSLABTYPE";
		}

		public IfcSlabTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter deli = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			// The enum is read as Required and, as the final attribute, uses KommaParen when
			// outermost. If the text does not parse, TryParse leaves the default enum value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, deli, out string a))
			{
				_ = Enum.TryParse(a, out predefinedType);
			}

		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// NOTDEFINED is skipped only when the transfer ignores unset enums.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcSlabTypeEnum.NOTDEFINED)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}
