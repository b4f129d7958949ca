/*
 * Holds the PredefinedType enum, the one attribute this motor type adds to its base, and takes
 * part in the chained debug print, STEP read and transfer passes. Each pass first lets the base
 * class handle the inherited attributes under a raised nesting counter, then handles this class's
 * own value.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElectricMotorType : IfcEnergyConversionDeviceType
	{
		DalneTra.Ifc2x3.Enums.IfcElectricMotorTypeEnum	predefinedType;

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
			return "IFCELECTRICMOTORTYPE";
		} 

		public DalneTra.Ifc2x3.Enums.IfcElectricMotorTypeEnum		PredefinedType { get { return predefinedType; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			string attr;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attr))
			{	Enum.TryParse(attr, out predefinedType);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// A zero value is skipped when the transfer target asks to ignore unset enums. A
			// failed Enum.TryParse in ReadStep also leaves zero.
			if (predefinedType != 0 || !ts.IgnoreEnumsNotSet()) 
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0) 
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
