/*
 * RGB colour with three required normalised ratio components. They are read and printed in red,
 * green, blue order after the colour-specification attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcColourRgb : IfcColourSpecification
	{
		private IfcNormalisedRatioMeasure red; // : IfcNormalisedRatioMeasure;
		private IfcNormalisedRatioMeasure green; // : IfcNormalisedRatioMeasure;
		private IfcNormalisedRatioMeasure blue; // : IfcNormalisedRatioMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(red, ref ds.firstAttrib);
			IfcType.DebugType(green, ref ds.firstAttrib);
			IfcType.DebugType(blue, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCOLOURRGB"; }

		public IfcNormalisedRatioMeasure Red { get { return red; } }
		public IfcNormalisedRatioMeasure Green { get { return green; } }
		public IfcNormalisedRatioMeasure Blue { get { return blue; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised so the colour-specification base reads its attributes without
			// closing the entity.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Red and green always use a plain comma, since more attributes follow them.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				red = new IfcNormalisedRatioMeasure(val);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
			{
				green = new IfcNormalisedRatioMeasure(val);
			}
			// Blue is last, so it alone may get KommaParen, and only when nesting is back at zero,
			// that is, when this is the outermost class being read.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
			{
				blue = new IfcNormalisedRatioMeasure(val);
			}
		}
	} // class IfcColourRgb
} // namespace DalneTra.Ifc4
