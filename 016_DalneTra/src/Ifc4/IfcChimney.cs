/*
 * Chimney occurrence that adds an optional predefined-type enum to the built-element attributes.
 * The enum is handled after them in debug output, STEP reading and transfer.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcChimney : IfcBuiltElement
	{
		private IfcChimneyTypeEnum predefinedType; // : IfcChimneyTypeEnum OPTIONAL;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCHIMNEY"; }

		public IfcChimneyTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Optional occurrence tells the reader the enum may be absent; in that case
			// predefinedType keeps its default of 0.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string buf))
			{
				Enum.TryParse(buf, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call begins the entity. When EntityBegin returns false the whole
			// transfer is skipped, attached data included, and nested calls from subclasses never
			// begin a second entity.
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
	} // class IfcChimney
} // namespace DalneTra.Ifc4
