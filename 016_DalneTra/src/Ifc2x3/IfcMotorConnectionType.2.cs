/*
 * Adds a predefined connection-type enum to an energy conversion device type. It reads the enum
 * after the base attributes, prints it in debug output and sends it to an IfcTransfer target.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcMotorConnectionType : IfcEnergyConversionDeviceType
	{
		IfcMotorConnectionTypeEnum predefinedType;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCMOTORCONNECTIONTYPE";
		}

		public IfcMotorConnectionTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			string s;
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcMotorConnectionTypeEnum>(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity record, and if EntityBegin refuses it
			// nothing is transferred. Nested base calls see nesting above zero and just add their
			// attributes.
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// When IgnoreEnumsNotSet is on, a zero enum value counts as unset and is omitted.
			if ((!ts.IgnoreEnumsNotSet() || (this.predefinedType != 0)))
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));

			if (ts.nesting == 0)
			{
				this.TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
