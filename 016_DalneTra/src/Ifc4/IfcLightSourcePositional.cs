/*
 * Positional light source that adds a required point reference, a radius and three attenuation
 * factors to the base. ReadStep reads these in order and wraps each attribute's text in its
 * measure type. IfcLightSourceSpot derives from this class and reads its own attributes after
 * these.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLightSourcePositional : IfcLightSource {
		private IfcId position;
		private IfcPositiveLengthMeasure radius;
		private IfcReal constantAttenuation;
		private IfcReal distanceAttenuation;
		private IfcReal quadricAttenuation;
		
		/// <summary>
		/// The base output comes first, then this class's attributes. Only the outermost call,
		/// where nesting has returned to zero, prints the closing parenthesis.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(position, ref ds.firstAttrib);
			IfcType.DebugType(radius, ref ds.firstAttrib);
			IfcType.DebugType(constantAttenuation, ref ds.firstAttrib);
			IfcType.DebugType(distanceAttenuation, ref ds.firstAttrib);
			IfcType.DebugType(quadricAttenuation, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIGHTSOURCEPOSITIONAL"; 
		}

		public IfcId Position { 
			get { return position; }
		}
		
		public IfcCartesianPoint GetPosition() {
			if (position != null)
				return ifcDB.GetEntity(position.DbId) 
					as IfcCartesianPoint;
			return null; 
		}

		public IfcPositiveLengthMeasure Radius { 
			get { return radius; }
		}

		public IfcReal ConstantAttenuation { 
			get { return constantAttenuation; }
		}

		public IfcReal DistanceAttenuation { 
			get { return distanceAttenuation; }
		}

		public IfcReal QuadricAttenuation { 
			get { return quadricAttenuation; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref position);
			// Each measure is created only when the reader returns attribute text; otherwise the
			// field stays null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string radiusText)) { 
				radius = new IfcPositiveLengthMeasure(radiusText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string constantAttenuationText)) { 
				constantAttenuation = new IfcReal(constantAttenuationText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string distanceAttenuationText)) { 
				distanceAttenuation = new IfcReal(distanceAttenuationText);
			}
			// When a subclass such as IfcLightSourceSpot is reading, nesting is still above zero
			// here. In that case quadricAttenuation ends with a comma and the subclass's
			// attributes follow.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string quadricAttenuationText)) { 
				quadricAttenuation = new IfcReal(quadricAttenuationText);
			}
		}


	}
}
