/*
 * Directional light source that adds one required reference, an orientation direction. The
 * orientation is read after the base attributes, stored as an id, and resolved on request through
 * the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLightSourceDirectional : IfcLightSource {
		private IfcId orientation;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(orientation, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIGHTSOURCEDIRECTIONAL"; 
		}

		public IfcId Orientation { 
			get { return orientation; }
		}
		
		public IfcDirection GetOrientation() {
			if (orientation != null)
				return ifcDB.GetEntity(orientation.DbId) 
					as IfcDirection;
			return null; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Orientation is the last attribute, so it closes the parameter list with the
			// parenthesis delimiter only when this class is the outermost reader and nesting is
			// back at zero.
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref orientation);
		}


	}
}
