/*
 * Manifold solid boundary representation holding one required reference to its outer closed shell.
 * The reference is read as the final attribute after the solid-model base, and GetOuter resolves
 * it through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcManifoldSolidBrep : IfcSolidModel {
		private IfcId outer;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(outer, ref ds.firstAttrib);
			// At the outermost level this class ends its debug line with an ellipsis marker rather
			// than a closing parenthesis.
			if (ds.nesting == 0) 
				Console.WriteLine(" ... ");
		}

		public override string TypeString() { 
			return "IFCMANIFOLDSOLIDBREP"; 
		}

		public IfcId Outer { 
			get { return outer; }
		}
		
		public IfcClosedShell GetOuter() {
			if (outer != null)
				return ifcDB.GetEntity(outer.DbId) 
					as IfcClosedShell;
			return null; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref outer);
		}


	}
}
