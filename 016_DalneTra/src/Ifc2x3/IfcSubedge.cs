using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Subedge adds one reference, ParentEdge, after the attributes that IfcEdge reads and prints.
	/// </summary>
	public class IfcSubedge : IfcEdge {
		private IfcId parentEdge;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			// Raising nesting makes the base class treat its output as inner, so it does not close
			// the line with ")". Only the outermost class in the chain writes the closing
			// parenthesis.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// ParentEdge is printed after the base attributes to keep the STEP attribute order.
			DebugIfcId(parentEdge, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSUBEDGE";
		}

		/// <summary>
		/// This positional attribute ParentEdge holds the semantic relationship to the edge, which coordinates have been used for the instance used in the SubEdge entity.
		/// </summary>
		/// <value>IfcEdge(IfcId, null if not set)</value>
		public IfcId ParentEdge { get { return parentEdge; } }

		/// <summary>
		/// This method GetParentEdge() should be used to get the resulting instance of type IfcEdge, referenced by IfcId ParentEdge.
		/// There is no explicit IfcEdge ParentEdge in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcEdge or null if there is no reference to it in the STEP file</returns>
		public IfcEdge GetParentEdge() {
			// No lookup is done when the attribute was never read.
			if (parentEdge != null) {
				// The "as" cast also returns null when the id resolves to an entity that is not an
				// IfcEdge.
				return ifcDB.GetEntity(parentEdge.DbId) as IfcEdge;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// At nesting above zero, the base class reads its last attribute with a plain comma
			// instead of treating it as the end of the entity.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// Only the outermost class reads the final attribute with KommaParen, because only
			// that attribute is followed by the entity's closing parenthesis.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is mandatory (RStepOccurrence.Required)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Required, del, ref parentEdge);
		}

	}

}
