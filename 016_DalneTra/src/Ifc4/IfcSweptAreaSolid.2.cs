/*
 * Holds the base data of a solid made by sweeping a profile: a required reference to the profile
 * definition and an optional reference to a 3D placement. Both are read after the inherited
 * IfcSolidModel attributes. When ReadStep is called with nesting raised, the placement is followed
 * by a comma so that further attributes can come after it.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcSolidModel 	x 	...  ( supertype onward: SUBTYPE OF (IfcSolidModel); )
// +- IfcSweptAreaSolid 	x 	...  ( own attr: SweptArea (IfcProfileDef),     Position (OPTIONAL IfcAxis2Placement3D))



namespace DalneTra.Ifc4  {
	public class IfcSweptAreaSolid: IfcSolidModel {

		private IfcId sweptArea;
		private IfcId position;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(sweptArea, ref ds.firstAttrib);
			DebugIfcId(position, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCSWEPTAREASOLID";
		}

		public IfcId SweptArea { get { return sweptArea; } }
		/// <summary>
		/// Both getters resolve their IfcId through ifcDB. Each returns null when the id is missing
		/// or points to an entity of another type.
		/// </summary>
		public Ifc4.IfcProfileDef GetSweptArea() { if (sweptArea != null) return ifcDB.GetEntity(sweptArea.DbId) as Ifc4.IfcProfileDef; else return null; }
		public IfcId Position { get { return position; } }
		public Ifc4.IfcAxis2Placement3D GetPosition() { if (position != null) return ifcDB.GetEntity(position.DbId) as Ifc4.IfcAxis2Placement3D; else return null; }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The profile reference always keeps the comma delimiter because the placement follows
			// it, even when the placement is absent.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref sweptArea);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref position);
		}

	} // class IfcSweptAreaSolid


} // namespace
