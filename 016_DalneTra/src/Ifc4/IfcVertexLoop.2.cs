/*
 * Describes a loop made of one vertex, stored as an id reference that GetLoopVertex resolves
 * through the entity database on demand. The base IfcLoop is read and printed first at one deeper
 * nesting level, then the vertex reference follows.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVertexLoop : IfcLoop
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(loopVertex, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCVERTEXLOOP";
        }


        private IfcId loopVertex;
        public IfcId LoopVertex
        {
            get { return loopVertex; }
        }

        public IfcVertex GetLoopVertex()
        {
            if (loopVertex == null) return null;
            // Yields null when the id resolves to something other than an IfcVertex.
            return ifcDB.GetEntity(loopVertex.DbId) as IfcVertex;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The reference is the last attribute, so at top level it consumes the closing
            // parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref loopVertex);
        }
    }
}
