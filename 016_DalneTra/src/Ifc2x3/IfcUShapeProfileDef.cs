/*
 * Holds the eight dimensions of a U-shaped profile, four required and four optional, read in fixed
 * order after the inherited profile attributes. DoDebug echoes them in the same order. All are
 * lengths except the flange slope, which is a plane angle.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcUShapeProfileDef : IfcParameterizedProfileDef
	{
		/// <summary>
		/// Each dimension is assigned only when ReadNextAttrib returns true, so an omitted optional
		/// attribute leaves its field unassigned.
		/// </summary>
		private IfcPositiveLengthMeasure depth;
		private IfcPositiveLengthMeasure flangeWidth;
		private IfcPositiveLengthMeasure webThickness;
		private IfcPositiveLengthMeasure flangeThickness;
		private IfcPositiveLengthMeasure filletRadius;
		private IfcPositiveLengthMeasure edgeRadius;
		private IfcPlaneAngleMeasure flangeSlope;
		private IfcPositiveLengthMeasure centreOfGravityInX;

		#region Debug

		/// <summary>
		/// The same firstAttrib flag is passed by ref to every DebugType call, so separator
		/// handling continues from the base class attributes.
		/// </summary>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(depth, ref ds.firstAttrib);
			DebugType(flangeWidth, ref ds.firstAttrib);
			DebugType(webThickness, ref ds.firstAttrib);
			DebugType(flangeThickness, ref ds.firstAttrib);
			DebugType(filletRadius, ref ds.firstAttrib);
			DebugType(edgeRadius, ref ds.firstAttrib);
			DebugType(flangeSlope, ref ds.firstAttrib);
			DebugType(centreOfGravityInX, ref ds.firstAttrib);
			if (ds.nesting == 0)
				System.Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCUSHAPEPROFILEDEF"; }

		public IfcPositiveLengthMeasure Depth { get { return depth; } }

		public IfcPositiveLengthMeasure FlangeWidth { get { return flangeWidth; } }

		public IfcPositiveLengthMeasure WebThickness { get { return webThickness; } }

		public IfcPositiveLengthMeasure FlangeThickness { get { return flangeThickness; } }

		public IfcPositiveLengthMeasure FilletRadius { get { return filletRadius; } }

		public IfcPositiveLengthMeasure EdgeRadius { get { return edgeRadius; } }

		public IfcPlaneAngleMeasure FlangeSlope { get { return flangeSlope; } }

		public IfcPositiveLengthMeasure CentreOfGravityInX { get { return centreOfGravityInX; } }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The first seven attributes always use Komma, since at least the centre of gravity
			// follows them.
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string val))
				depth = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out val))
				flangeWidth = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out val))
				webThickness = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out val))
				flangeThickness = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out val))
				filletRadius = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out val))
				edgeRadius = new IfcPositiveLengthMeasure(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out val))
				flangeSlope = new IfcPlaneAngleMeasure(val);
			// The centre of gravity is the last attribute, so it alone takes KommaParen when this
			// class is the outermost one read.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out val))
				centreOfGravityInX = new IfcPositiveLengthMeasure(val);
		}
		#endregion
	}
}
