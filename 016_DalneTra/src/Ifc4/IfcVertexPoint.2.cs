/*
 * Extends IfcVertex with a reference to the point that places it, kept as an id and resolved to an
 * IfcPoint by GetVertexGeometry. The inherited part is read and printed first at one deeper
 * nesting level, then the reference follows.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVertexPoint : IfcVertex
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(vertexGeometry, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCVERTEXPOINT";
        }


        private IfcId vertexGeometry;
        public IfcId VertexGeometry
        {
            get { return vertexGeometry; }
        }
        public IfcPoint GetVertexGeometry()
        {
            if (vertexGeometry == null) return null;
            // The as cast returns null if the id resolves to an entity that is not an IfcPoint.
            return ifcDB.GetEntity(vertexGeometry.DbId) as IfcPoint;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // This is the last attribute, so at top level it closes the record.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref vertexGeometry);
        }
    }
}
