/*
 * Reads and prints a cone primitive: first the base CSG attributes, then a required height and a
 * required bottom radius, each parsed from the STEP text into a positive length measure.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRightCircularCone : IfcCsgPrimitive3D
	{
		private IfcPositiveLengthMeasure height;
		private IfcPositiveLengthMeasure bottomRadius;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
            IfcType.DebugType(height, ref ds.firstAttrib);
            IfcType.DebugType(bottomRadius, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

		public override string TypeString()
		{
			return "IFCRIGHTCIRCULARCONE";
		}
		public IfcPositiveLengthMeasure Height { get { return height; } }
		public IfcPositiveLengthMeasure BottomRadius { get { return bottomRadius; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting around the base read keeps the base from consuming the closing
			// parenthesis, which belongs after the bottom radius.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string value))
				height = new IfcPositiveLengthMeasure(value);
			// Bottom radius closes the record when this entity is read at top level.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out value))
				bottomRadius = new IfcPositiveLengthMeasure(value);
		}
	}
}
