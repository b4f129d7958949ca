/*
 * Extends an edge with a reference to the curve that carries its geometry and a same-sense flag,
 * both read after the inherited start and end ids.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcEdgeCurve : IfcEdge
    {
		IfcId edgeGeometry;
		public IfcId EdgeGeometry { get { return edgeGeometry; } }
		/// <summary>
		/// Yields null when no id was read or when the entity stored under that DbId is not an
		/// IfcCurve.
		/// </summary>
		public IfcCurve GetEdgeGeometry() { if (edgeGeometry != null) return ifcDB.GetEntity(edgeGeometry.DbId) as IfcCurve; return null; }
		IfcBoolean sameSense;
		public IfcBoolean SameSense { get { return sameSense; } }

		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			DebugIfcId(edgeGeometry, ref ds.firstAttrib);
			DebugType(sameSense, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCEDGECURVE";
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // The raised nesting makes IfcEdge read edgeEnd with a plain comma, since sameSense
            // now ends the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Read remaining attributes:
            RStepDelimiter d = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, d, ref edgeGeometry);
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			string attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out attrib))
				sameSense = new IfcBoolean(attrib);		}

		#endregion boilerplate
	}

}
