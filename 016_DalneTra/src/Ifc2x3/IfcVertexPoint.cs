using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>An IfcVertexPoint uses an IfcPoint to define its vertex position (topological vertex to geometric vertex).</p>
    /// <p>NOTE Multiple instances of IfcVertexPoint may reference the same instance of IfcCartesianPoint.</p>
    /// </summary>

    public class IfcVertexPoint : IfcVertex
    {
        private IfcId	                                vertexGeometry;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(vertexGeometry, ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVERTEXPOINT"; }

        // SELECT list for attributes

        public IfcId VertexGeometry {
            get { return vertexGeometry; }
        }
        /// <summary>
        /// Returns null when unset or when the reference resolves to an entity that is not an
        /// IfcPoint.
        /// </summary>
        public IfcPoint GetVertexGeometry() {
            if (vertexGeometry != null)
                return ifcDB.GetEntity(vertexGeometry.DbId) as IfcPoint;
            return null;
        }
        /// <summary>
        /// The base vertex reads nothing, and the geometry reference is the last attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            // Only the outermost record ends on the closing parenthesis instead of a comma.
            if (rs.reader.nesting == 0)
    		    d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref vertexGeometry);
        }
    }
}
