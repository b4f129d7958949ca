/*
 * Adds two required semi-axis lengths after the parameterized profile attributes. It reads them
 * from STEP and prints them in debug output. Like IfcEllipse, this class does not override
 * TransferData.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcEllipseProfileDef : IfcParameterizedProfileDef
	{
		IfcPositiveLengthMeasure	semiAxis1;
		IfcPositiveLengthMeasure	semiAxis2;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			IfcType.DebugType(semiAxis1, ref ds.firstAttrib);
			IfcType.DebugType(semiAxis2, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() 
		{
			return "IFCELLIPSEPROFILEDEF";
		} 

		public IfcPositiveLengthMeasure		 SemiAxis1 { get { return semiAxis1; } }
		public IfcPositiveLengthMeasure		 SemiAxis2 { get { return semiAxis2; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attr;
			// The first length is never the record's last value, so it is read with the comma-only
			// delimiter.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
			{	semiAxis1 = new IfcPositiveLengthMeasure(attr);
			}
			// The delimiter changes only when this class is outermost. The second length then
			// closes the record.
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
			{	semiAxis2 = new IfcPositiveLengthMeasure(attr);
			}
		}
	}
}
