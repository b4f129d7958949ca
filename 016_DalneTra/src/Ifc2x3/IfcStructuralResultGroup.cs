/*
 * A group entity holding an analysis theory enum, an optional reference to a load group and a
 * required boolean. ReadStep reads them after the IfcGroup attributes, and GetResultForLoadGroup
 * resolves the stored reference through ifcDB. TransferData writes the enum and the boolean after
 * the base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
	public class IfcStructuralResultGroup : IfcGroup {
		private IfcAnalysisTheoryTypeEnum theoryType;
		/// <summary>
		/// Holds the referenced entity's id; GetResultForLoadGroup turns it into an object.
		/// </summary>
		private IfcId resultForLoadGroup;
		private IfcBoolean isLinear;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(theoryType.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(resultForLoadGroup, ref ds.firstAttrib);
			IfcType.DebugType(isLinear, ref ds.firstAttrib);
			// The End
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		public override string TypeString() {
			return "IFCSTRUCTURALRESULTGROUP";
		}

		public IfcAnalysisTheoryTypeEnum TheoryType { get { return theoryType; } }

		public IfcId ResultForLoadGroup { get { return resultForLoadGroup; } }

		public IfcStructuralLoadGroup GetResultForLoadGroup() {
			// Returns null for an absent id. The as-cast also gives null when the looked-up entity
			// is null or is not an IfcStructuralLoadGroup.
			if (resultForLoadGroup != null)
				return ifcDB.GetEntity(resultForLoadGroup.DbId) as IfcStructuralLoadGroup;
			return null;
		}

		public IfcBoolean IsLinear { get { return isLinear; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attrib))
				Enum.TryParse(attrib, out theoryType);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref resultForLoadGroup);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attrib))
				isLinear = new IfcBoolean(attrib);
		}

		public override void TransferData(IfcTransfer ts) {
			if (ts.nesting == 0) { if (!ts.EntityBegin(TypeString())) return; }
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Attributes
			if (!ts.IgnoreEnumsNotSet() || theoryType != IfcAnalysisTheoryTypeEnum.not_set)
				ts.AddEnum("TheoryType", theoryType.ToString("G"));
			IfcBase.TypeTransferData(ts, isLinear, "IsLinear");
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}

}
