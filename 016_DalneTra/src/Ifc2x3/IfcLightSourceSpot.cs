/*
 * Extends IfcLightSourcePositional with a required orientation id for an IfcDirection, an optional
 * concentration exponent and two required angles, spread and beam width. ReadStep first reads all
 * inherited light source and positional attributes through the base with nesting raised, then
 * these four. DoDebug prints the same sequence.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightSourceSpot : IfcLightSourcePositional
	{
		private IfcId orientation;
		private IfcReal concentrationExponent;
		private IfcPositivePlaneAngleMeasure spreadAngle;
		private IfcPositivePlaneAngleMeasure beamWidthAngle;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( orientation, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( concentrationExponent, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( spreadAngle, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( beamWidthAngle, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTSOURCESPOT";
		}

		// IfcDirection
		public IfcId Orientation
		{
			get { return orientation; }
		}
		public IfcDirection GetOrientation()
		{
			// Returns null if no orientation id is stored or the entity found is not an
			// IfcDirection.
			if (orientation != null) { return ifcDB.GetEntity(orientation.DbId) as IfcDirection;}
			return null;
		}

		// IfcReal
		public IfcReal ConcentrationExponent
		{
			get { return concentrationExponent; }
		}

		// IfcPositivePlaneAngleMeasure
		public IfcPositivePlaneAngleMeasure SpreadAngle
		{
			get { return spreadAngle; }
		}

		// IfcPositivePlaneAngleMeasure
		public IfcPositivePlaneAngleMeasure BeamWidthAngle
		{
			get { return beamWidthAngle; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Raising nesting here makes every inherited last attribute use Komma, so only
			// beamWidthAngle can close the record.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref orientation);
			// The concentration exponent is optional; when ReadNextAttrib reports nothing read,
			// this call does not assign the field.
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Optional, delimiter, out string attrib))
			{
				concentrationExponent = new IfcReal(attrib);
			}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				spreadAngle = new IfcPositivePlaneAngleMeasure(attrib);
			}
			// Nesting is back to its value on entry, and at 0 beamWidthAngle also takes the
			// record's closing parenthesis.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				beamWidthAngle = new IfcPositivePlaneAngleMeasure(attrib);
			}
		}
	}
}
