/*
 * Circular profile definition that adds a required radius to the parameterized profile attributes
 * and exposes it read-only.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCircleProfileDef : IfcParameterizedProfileDef
	{
		private IfcPositiveLengthMeasure radius; // : IfcPositiveLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(radius, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCIRCLEPROFILEDEF"; }

		public IfcPositiveLengthMeasure Radius { get { return radius; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting tells the parameterized-profile base that it is not the outermost
			// reader, so its final attribute keeps a plain comma. Radius then takes KommaParen
			// once nesting is back at zero, as when an IFCCIRCLEPROFILEDEF is read directly.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				radius = new IfcPositiveLengthMeasure(val);
			}
		}
	} // class IfcCircleProfileDef
} // namespace DalneTra.Ifc4
