/*
 * Refers to an edge entity and records a boolean orientation, read after the attributes of its
 * edge base and printed after them. GetEdgeElement resolves the stored reference through the
 * entity database and returns null if it is unset or is not an edge.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOrientedEdge : IfcEdge
    {
        // ENTITY attributes
        IfcId edgeElement;
        IfcBoolean orientation;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(edgeElement, ref ds.firstAttrib);
            IfcType.DebugType(orientation, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCORIENTEDEDGE"; }
        public IfcId EdgeElement { get { return edgeElement; } }
        public IfcEdge? GetEdgeElement() 
        {
            if (edgeElement != null)  return ifcDB.GetEntity(edgeElement.DbId) as IfcEdge;
            return null;
        }
        public IfcBoolean Orientation { get { return orientation; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOrientedEdge 
                  EdgeElement                     : IfcEdge;
                  Orientation                     : IfcBoolean;
            END_ENTITY; (* IfcOrientedEdge *)
            *)
            */
            rs.reader.nesting++;
            // Nesting is raised for the base read so the edge base reads its attributes with Komma
            // and leaves the record open for these two.
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref edgeElement);
            // Orientation is the last attribute, so only it may take KommaParen; EdgeElement
            // before it is always followed by another value and keeps Komma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? s))
            {
                orientation = new IfcBoolean(s);
            }
        }
    }
}
