/*
 * Extends a one-direction repeat factor with a second repeat factor stored as an entity id.
 * GetSecondRepeatFactor resolves that id to an IfcVector.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTwoDirectionRepeatFactor : IfcOneDirectionRepeatFactor {
		private IfcId secondRepeatFactor;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(secondRepeatFactor, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTWODIRECTIONREPEATFACTOR"; }

		public IfcId SecondRepeatFactor { get { return secondRepeatFactor; } }

		public IfcVector GetSecondRepeatFactor() {
			// Returns null when no id was read or when the entity is not an IfcVector.
			return secondRepeatFactor == null ? null : ifcDB.GetEntity(secondRepeatFactor.DbId) as IfcVector;
		}


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// The id is the only and last attribute here, so at nesting 0 it may close the entity.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref secondRepeatFactor);
		}
	}
}
