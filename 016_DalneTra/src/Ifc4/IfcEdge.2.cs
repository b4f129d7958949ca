/*
 * Keeps an edge's start and end vertices as database ids read from STEP, prints them for debugging
 * and resolves them to vertex objects on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcEdge : IfcTopologicalRepresentationItem
    {
		IfcId edgeStart;
		public IfcId EdgeStart { get { return edgeStart; } }
		/// <summary>
		/// Looks the id up in ifcDB by DbId. It returns null if no id was read, or if the stored
		/// entity is not an IfcVertex, since the as-cast then yields null.
		/// </summary>
		public IfcVertex GetEdgeStart() { if (edgeStart != null) return ifcDB.GetEntity(edgeStart.DbId) as IfcVertex; return null; }
		IfcId edgeEnd;
		public IfcId EdgeEnd { get { return edgeEnd; } }
		public IfcVertex GetEdgeEnd() { if (edgeEnd != null) return ifcDB.GetEntity(edgeEnd.DbId) as IfcVertex; return null; }

		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			DebugIfcId(edgeStart, ref ds.firstAttrib);
			DebugIfcId(edgeEnd, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCEDGE";
        }
        /// <summary>
        /// Both ids are Required and start is read first; only edgeEnd, the final attribute, can
        /// take the closing delimiter.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Read remaining attributes:
            RStepDelimiter d = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, d, ref edgeStart);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			ReadNextIfcId(rs, RStepOccurrence.Required, d, ref edgeEnd);		}

		#endregion boilerplate
	}

}
