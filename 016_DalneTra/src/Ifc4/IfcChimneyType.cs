/*
 * Chimney type with a required predefined-type enum, processed after the built-element-type
 * attributes in debug output, STEP reading and transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcChimneyType : IfcBuiltElementType
	{
		private IfcChimneyTypeEnum predefinedType; // PredefinedType : IfcChimneyTypeEnum;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCHIMNEYTYPE"; }

		public IfcChimneyTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// The enum is read as required. A false result from the reader leaves predefinedType
			// at 0.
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
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			// Attached data and EntityEnd run once, at the outermost level, after every level's
			// attributes have been added.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	} // class IfcChimneyType
} // namespace DalneTra.Ifc4
