/*
 * Bounded curve built from an ordered list of segment references plus a self-intersection flag.
 * Reading fills the list from STEP after the inherited curve attributes, and the debug dump prints
 * each reference in order before the flag.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcCompositeCurve : IfcBoundedCurve
    {
        private ListOf_IfcCompositeCurveSegment_1_n segments;
        private IfcLogical selfIntersect;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Kept apart from ds.firstAttrib, so commas between list elements do not change the
            // separator printed before selfIntersect.
            bool firstAttrib = true;
            if(IfcEntity.DebugListOpen(Segments, ref ds.firstAttrib)) {
                foreach(IfcId s in Segments) {DebugIfcId(s, ref firstAttrib);}
                Console.Write(")");
            }
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOMPOSITECURVE";
        }

        public ListOf_IfcCompositeCurveSegment_1_n Segments => segments;

        public IfcLogical SelfIntersect => selfIntersect;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            // The segment list always precedes selfIntersect, so it closes with a plain comma. Its
            // elements use comma-or-parenthesis because the last element is followed by the list's
            // closing parenthesis.
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                segments = new ListOf_IfcCompositeCurveSegment_1_n();
                bool next = false;
                // Repeats until ReadIfcId sets next; for example, (#21,#22,#23) adds three segment
                // ids in file order.
                while(!next) {
                    if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref next)) {
                        segments.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            // selfIntersect is last, so it takes the entity's closing delimiter only when this
            // class is outermost.
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen;}
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim,out val)) { selfIntersect = new IfcLogical(val); }

        }
        }





}
