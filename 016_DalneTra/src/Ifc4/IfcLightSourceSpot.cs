/*
 * Spot light source that extends the positional light with an orientation, an optional
 * concentration exponent, a spread angle and a beam-width angle. These attributes come after all
 * the positional ones in the STEP record, so ReadStep calls the positional reader first.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLightSourceSpot : IfcLightSourcePositional {
		private IfcId orientation;
		private IfcReal concentrationExponent;
		private IfcPositivePlaneAngleMeasure spreadAngle;
		private IfcPositivePlaneAngleMeasure beamWidthAngle;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(orientation, ref ds.firstAttrib);
			IfcType.DebugType(concentrationExponent, ref ds.firstAttrib);
			IfcType.DebugType(spreadAngle, ref ds.firstAttrib);
			IfcType.DebugType(beamWidthAngle, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIGHTSOURCESPOT"; 
		}

		public IfcId Orientation { 
			get { return orientation; }
		}
		
		/// <summary>
		/// Returns null when no orientation id was read or when the stored entity is not an
		/// IfcDirection.
		/// </summary>
		public IfcDirection GetOrientation() {
			if (orientation != null)
				return ifcDB.GetEntity(orientation.DbId) 
					as IfcDirection;
			return null; 
		}

		public IfcReal ConcentrationExponent { 
			get { return concentrationExponent; }
		}

		public IfcPositivePlaneAngleMeasure SpreadAngle { 
			get { return spreadAngle; }
		}

		public IfcPositivePlaneAngleMeasure BeamWidthAngle { 
			get { return beamWidthAngle; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			// Reading a top-level entity: nesting goes from 0 to 1 here, and the positional reader
			// raises it to 2 for its own base. The positional reader then reads quadricAttenuation
			// at level 1 with a comma. Back here at 0, beamWidthAngle is read with the closing
			// delimiter.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref orientation);
			// If the concentration exponent is absent, the field stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, 
				del, out string concentrationExponentText)) { 
				concentrationExponent = new IfcReal(concentrationExponentText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string spreadAngleText)) { 
				spreadAngle = 
					new IfcPositivePlaneAngleMeasure(spreadAngleText);
			}
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string beamWidthAngleText)) { 
				beamWidthAngle = 
					new IfcPositivePlaneAngleMeasure(beamWidthAngleText);
			}
		}


	}
}
