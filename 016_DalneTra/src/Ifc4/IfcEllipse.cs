/*
 * Holds an ellipse's two semi-axis lengths. ReadStep reads them after the inherited conic
 * attributes, and DoDebug prints them after the base attributes, first axis first.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcEllipse : IfcConic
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
			return "IFCELLIPSE";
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
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			string a;
			// semiAxis1 is never the entity's last attribute, so it always uses Komma. When
			// ReadNextAttrib returns false, the field keeps its previous value.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out a))
				semiAxis1 = new IfcPositiveLengthMeasure(a);
			// nesting is back at 0 only when this class is the outermost reader, and only then
			// does the final attribute expect KommaParen. Inside a subclass's ReadStep it stays
			// above 0, because the subclass still has attributes to read.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out a))
				semiAxis2 = new IfcPositiveLengthMeasure(a);
		}
	}
	// public class IfcEllipse

}	// namespace DalneTra.Ifc4
