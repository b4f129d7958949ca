using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcVertexLoop is a basic topological building block. The loop vertices provide referenced to the vertex point(s) altogether defining the drectional path of the <em>IfcVertexLoop</em>. By using the topological three level structure, define a planar  <em>IfcFace</em> that is restricted to a 3D surface geometric representation type.</p>
    /// <p>The IfcVertexLoop provides a simple structure for a single isolated vertex to enclose a planar area. The related IfcVertex provides in ALL cases a zero length sub-path.</p>
    /// <p>By using an oriented IfcVertexLoop, the edge direction of the enclosing vertex is indicated.</p>
    /// <p>If a face is defined by its IfcVertexLoop only and enhanced by an IfcSurface, then the entire face’s surface area is outlined by a single vertex point (i.e. the sub-path has zero length).</p>
    /// <p>NOTE          Multiple instances of IfcVertexLoop may reference the same instance of IfcVertex.
    /// NOTE          For the 3D case the surface normal direction must be normal to the loop. For 2D or 3D surfaces and cases where the loop direction is ‘positive’, the normal is determined by the right hand rule. For case where the loop direction is ‘negative’, the inverse is true. </p>
    /// </summary>

    public class IfcVertexLoop : IfcLoop
    {
        private IfcId                                   loopVertex;
 
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(loopVertex, ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVERTEXLOOP"; }

        // SELECT list for attributes

        public IfcId LoopVertex {
            get { return loopVertex; }
        }
        /// <summary>
        /// Returns null when no vertex is set or when the referenced entity is not an IfcVertex.
        /// </summary>
        public IfcVertex GetLoopVertex() {
            if (loopVertex != null)
                return ifcDB.GetEntity(loopVertex.DbId) as IfcVertex;
            return null;
        }
        /// <summary>
        /// The loop vertex is the only own attribute, so it is both first and last after the
        /// supertype's.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting keeps the supertype from taking the closing delimiter, which belongs
            // to the loop vertex.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            // At the top level the reference must be followed by the closing parenthesis of the
            // record.
            if (rs.reader.nesting == 0)
    		    d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref loopVertex);
        }
    }
}
