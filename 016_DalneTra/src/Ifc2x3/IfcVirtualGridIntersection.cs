using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcVirtualGridIntersection is originally defined by grids at particular positions that belong to a lower hierarchy than building storey elements. Even in case off non-orthogonal grids, implicit intersections allow to refer to positions of vertical distributions that may vary over storey elevations.</p>
    /// </summary>

    public class IfcVirtualGridIntersection : IfcEntity
    {
        
        /// <summary>
        /// The bounds in the type names are not enforced while reading; any number of items is
        /// taken.
        /// </summary>
        private ListOf_IfcGridAxis_2_2	                intersectingAxes;           // Just 2..2
        private ListOf_IfcLengthMeasure_2_3	            offsetDistances;            // Just 2..3

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Boolean first = true;
            if (DebugListOpen(IntersectingAxes, ref ds.firstAttrib))
            {
                foreach (IfcId item in IntersectingAxes)
                    DebugIfcId(item, ref first);
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(OffsetDistances, ref ds.firstAttrib))
            {
                foreach (IfcLengthMeasure item in OffsetDistances)
                    IfcType.DebugType(item, ref first);
                Console.Write(")");
            }
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVIRTUALGRIDINTERSECTION"; }

        // SELECT list for attributes

        public ListOf_IfcGridAxis_2_2 IntersectingAxes {
            get { return intersectingAxes; }
        }
        public ListOf_IfcLengthMeasure_2_3 OffsetDistances {
            get { return offsetDistances; }
        }
        /// <summary>
        /// The axes list is always followed by the offsets, so it ends with a comma.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            String s;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))                             // For SET, emplace list here, and simple or list with comma then Add value
            {
                intersectingAxes = new ListOf_IfcGridAxis_2_2();
                Boolean over = false;
                while (!over)
                {
                    // Each axis reference ends on a comma or on the list's closing parenthesis,
                    // which sets over.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref over))
                        intersectingAxes.Add(value);                           // list item
                }
                rs.reader.ReadListEnd(d);                                                         // For SET, emplace list here
            }
            // The offsets list is the last attribute and closes the record at nesting zero.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;              // only in $
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))                             // For SET, emplace list here, and simple or list with comma then Add value
            {
                offsetDistances = new ListOf_IfcLengthMeasure_2_3();
                Boolean over = false;
                while (!over)
                {
                    // Offsets are plain numbers, not references, so they are read as text and
                    // wrapped as length measures.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s, ref over))     // item is simple
                        offsetDistances.Add(new IfcLengthMeasure(s));
                }
                rs.reader.ReadListEnd(d);                                                         // For SET, emplace list here
            }
        }
    }
}
