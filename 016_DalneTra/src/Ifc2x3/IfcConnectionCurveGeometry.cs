/*
 * Connection geometry described by a curve on the relating element and an optional curve on the
 * related element. Each is read as a reference or a typed value, wrapped in its select type, and
 * printed for debugging after the base attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcConnectionCurveGeometry : IfcConnectionGeometry
    {
        private IfcCurveOrEdgeCurve curveOnRelatingElement;
        private IfcCurveOrEdgeCurve curveOnRelatedElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(curveOnRelatingElement, ref ds.firstAttrib);
            DebugSelect(curveOnRelatedElement, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCONNECTIONCURVEGEOMETRY";
        }

        public IfcCurveOrEdgeCurve CurveOnRelatingElement => curveOnRelatingElement;

        public IfcCurveOrEdgeCurve CurveOnRelatedElement => curveOnRelatedElement;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The relating curve is required and never last, so it always ends with a comma.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection)) { curveOnRelatingElement = new IfcCurveOrEdgeCurve(selection); }
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            // This curve is optional and stays unassigned when the read fails. As the last
            // attribute, it takes the entity's closing delimiter only when this class is
            // outermost.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection)) { curveOnRelatedElement = new IfcCurveOrEdgeCurve(selection); }

        }
        }





}
