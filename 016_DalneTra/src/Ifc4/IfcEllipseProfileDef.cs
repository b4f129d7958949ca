/*
 * Holds the two semi-axis lengths of an elliptical profile. They are appended after the
 * parameterized-profile attributes, both when reading STEP and when printing debug output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcEllipseProfileDef : IfcParameterizedProfileDef
	{
		private IfcPositiveLengthMeasure semiAxis1;
		private IfcPositiveLengthMeasure semiAxis2;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(semiAxis1, ref ds.firstAttrib);
			IfcType.DebugType(semiAxis2, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCELLIPSEPROFILEDEF";
		}

		public IfcPositiveLengthMeasure SemiAxis1
		{
			get { return semiAxis1; }
		}

		public IfcPositiveLengthMeasure SemiAxis2
		{
			get { return semiAxis2; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising reader.nesting before the base read tells every base class it is not the
			// last reader. As a result none of them picks the closing delimiter for its final
			// attribute.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			string a;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out a))
				semiAxis1 = new IfcPositiveLengthMeasure(a);
			// Example: read directly, nesting returns to 0 here and semiAxis2 uses KommaParen.
			// Read from within a subclass, it stays at 1 and semiAxis2 keeps Komma.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out a))
				semiAxis2 = new IfcPositiveLengthMeasure(a);
		}
	}
	// public class IfcEllipseProfileDef

}	// namespace DalneTra.Ifc4
