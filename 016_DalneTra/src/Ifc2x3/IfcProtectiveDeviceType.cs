/*
 * Reads, prints and transfers the predefined type enum that a protective device type adds after
 * its inherited attributes. As the outermost type of a record, it opens an entity with
 * EntityBegin, writes the enum, transfers attached data and closes with EntityEnd.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcProtectiveDeviceType : IfcFlowControllerType
	{
		IfcProtectiveDeviceTypeEnum predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			IfcEntity.DebugEnum(PredefinedType.ToString("G"), ref ds.firstAttrib);



			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCPROTECTIVEDEVICETYPE";
		}

		public IfcProtectiveDeviceTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		/*
		PredefinedType : IfcProtectiveDeviceTypeEnum;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen; }

			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string s))
			{
				// Enum.TryParse sets the field to the enum's zero value when the text names no
				// member; a failed read leaves the field unchanged.
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				if (ts.EntityBegin(TypeString()) == false) { return; }
			}

			ts.nesting += 1;
			base.TransferData(ts);
			ts.nesting -= 1;

			// Zero counts as not set. With IgnoreEnumsNotSet true a zero value is left out;
			// otherwise the value is written by name.
			if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
			{
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			}

			if (ts.nesting == 0)
			{
				TransferAttached(ts); 
				ts.EntityEnd();
			}
		}
	
	}

}
