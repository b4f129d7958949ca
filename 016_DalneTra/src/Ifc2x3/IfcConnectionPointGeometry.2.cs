/*
 * Holds the point or vertex point on the relating element and an optional one on the related
 * element. ReadStep fills them from a STEP record, and DoDebug prints them. Both methods raise the
 * shared nesting counter around the base call, so the base part handles its attributes without
 * closing the record. This class then handles its own two attributes and closes the record only
 * when the counter is back at zero.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConnectionPointGeometry : IfcConnectionGeometry
    {
        private IfcPointOrVertexPoint pointOnRelatingElement;
        private IfcPointOrVertexPoint pointOnRelatedElement;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(pointOnRelatingElement, ref ds.firstAttrib);
            DebugSelect(pointOnRelatedElement, ref ds.firstAttrib);

            // Zero means no subclass is printing around this call, so this level writes the
            // record's closing paren.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCCONNECTIONPOINTGEOMETRY";
        }

        public IfcPointOrVertexPoint PointOnRelatingElement
        {
            get { return pointOnRelatingElement; }
        }

        public IfcPointOrVertexPoint PointOnRelatedElement
        {
            get { return pointOnRelatedElement; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter endDelimiter = RStepDelimiter.Komma;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, endDelimiter, out IfcBase ifcBase))
            {
                pointOnRelatingElement = new IfcPointOrVertexPoint(ifcBase);
            }
            // The related point is the last attribute here, so it may end on the record's closing
            // paren only when no subclass reads further attributes after it.
            if (rs.reader.nesting == 0)
            {
                endDelimiter = RStepDelimiter.KommaParen;
            }
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, endDelimiter, out ifcBase))
            {
                pointOnRelatedElement = new IfcPointOrVertexPoint(ifcBase);
            }
        }

    }
}
