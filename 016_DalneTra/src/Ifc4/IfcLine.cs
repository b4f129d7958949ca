/*
 * Line curve defined by a required point reference and a required vector reference. ReadStep reads
 * the point and then the vector, which is the final attribute, after the curve base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLine : IfcCurve {
		private IfcId pnt;
		private IfcId dir;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(pnt, ref ds.firstAttrib);
			DebugIfcId(dir, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString() { 
			return "IFCLINE"; 
		}

		public IfcId Pnt { 
			get { return pnt; }
		}
		
		public IfcCartesianPoint GetPnt() {
			if (pnt != null)
				return ifcDB.GetEntity(pnt.DbId) 
					as IfcCartesianPoint;
			return null; 
		}

		public IfcId Dir { 
			get { return dir; }
		}
		
		/// <summary>
		/// Resolves dir as an IfcVector. Returns null when it is unset or when the stored entity
		/// has another type.
		/// </summary>
		public IfcVector GetDir() {
			if (dir != null)
				return ifcDB.GetEntity(dir.DbId) 
					as IfcVector;
			return null; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref pnt);
			// dir is the last attribute, so it takes the closing delimiter when this is the
			// outermost reader.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref dir);
		}


	}
}
