/*
 * Mapped representation item that pairs a required representation-map reference with a required
 * transformation-operator reference. Both are read as ids after the base attributes and resolved
 * on request through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcMappedItem : IfcRepresentationItem {
		private IfcId mappingSource;
		private IfcId mappingTarget;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(mappingSource, ref ds.firstAttrib);
			DebugIfcId(mappingTarget, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCMAPPEDITEM"; 
		}

		public IfcId MappingSource { 
			get { return mappingSource; }
		}
		
		public IfcRepresentationMap GetMappingSource(
			) {
			if (mappingSource != null)
				return ifcDB.GetEntity(
					mappingSource.DbId) as 
					IfcRepresentationMap;
			return null; 
		}

		public IfcId MappingTarget { 
			get { return mappingTarget; }
		}
		
		public IfcCartesianTransformationOperator GetMappingTarget() {
			// Returns null when no target id was read or when the entity is not an
			// IfcCartesianTransformationOperator, so callers must check the result before using
			// it.
			if (mappingTarget != null)
				return ifcDB.GetEntity(
					mappingTarget.DbId) as 
					IfcCartesianTransformationOperator;
			return null; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref mappingSource);
			// mappingTarget is the final attribute, so it takes the closing delimiter only when
			// this class is the outermost reader.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref mappingTarget);
		}


	}
}
