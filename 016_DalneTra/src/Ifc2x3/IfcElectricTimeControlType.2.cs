/*
 * Holds the PredefinedType enum that this time-control type adds to its base, and follows the same
 * chain as its base for debug output, STEP reading and transfer. The nesting counter goes up
 * around each base call, so only the outermost call opens and closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElectricTimeControlType : IfcFlowControllerType
	{
		DalneTra.Ifc2x3.Enums.IfcElectricTimeControlTypeEnum	predefinedType;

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
			return "IFCELECTRICTIMECONTROLTYPE";
		} 

		public DalneTra.Ifc2x3.Enums.IfcElectricTimeControlTypeEnum		PredefinedType { get { return predefinedType; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// Only the outermost reader call reads the record's last attribute, so only it
			// switches to the KommaParen delimiter that can also take the closing parenthesis.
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
