/*
 * Object placement made of a required relative placement and an optional Cartesian position, both
 * stored as ids. ReadStep reads them after the placement base attributes, and the getters resolve
 * them through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLinearPlacement : IfcObjectPlacement {
		private IfcId relativePlacement;
		private IfcId cartesianPosition;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(relativePlacement, ref ds.firstAttrib);
			DebugIfcId(cartesianPosition, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLINEARPLACEMENT"; 
		}

		public IfcId RelativePlacement { 
			get { return relativePlacement; }
		}
		
		public IfcAxis2PlacementLinear GetRelativePlacement() {
			if (relativePlacement != null)
				return ifcDB.GetEntity(relativePlacement.DbId) 
					as IfcAxis2PlacementLinear;
			return null; 
		}

		public IfcId CartesianPosition { 
			get { return cartesianPosition; }
		}
		
		/// <summary>
		/// Returns null when the optional cartesianPosition was absent or refers to an entity that
		/// is not an IfcAxis2Placement3D.
		/// </summary>
		public IfcAxis2Placement3D GetCartesianPosition() {
			if (cartesianPosition != null)
				return ifcDB.GetEntity(cartesianPosition.DbId) 
					as IfcAxis2Placement3D;
			return null; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref relativePlacement);
			// cartesianPosition is the final attribute, so it is read with the closing delimiter
			// when nesting is zero.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, del, 
				ref cartesianPosition);
		}


	}
}
