/*
 * Reads, prints and transfers a roof type: the inherited built-element-type attributes followed by
 * a roof type enumeration, which here is read as required rather than optional.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{
	public class IfcRoofType : IfcBuiltElementType
	{
		private IfcRoofTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

		public override string TypeString()
		{
			return "IFCROOFTYPE";
		}
		public IfcRoofTypeEnum PredefinedType { get { return predefinedType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// Even though the enum is required, an unparseable name leaves predefinedType at 0
			// through Enum.TryParse. TransferData then treats that value as unset.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string value))
				Enum.TryParse<Enums.IfcRoofTypeEnum>(value, out predefinedType);
		}
		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
				return;
			// Nesting is raised so that the base calls see themselves as nested and add only their
			// fields.
			ts.nesting++;
			base.TransferData (ts);
			ts.nesting--;
			if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
				ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
