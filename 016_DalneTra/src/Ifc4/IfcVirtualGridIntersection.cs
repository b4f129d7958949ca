/*
 * Reads an intersection made of a list of grid axis references followed by a list of length
 * offsets; ReadStep does not call the base, so no base attributes precede them. The two lists are
 * filled in order and exposed as read through read-only properties. DoDebug prints each list in
 * its own parentheses after whatever the base prints, and the outermost call ends the line.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVirtualGridIntersection : IfcEntity
    {
        private ListOf_IfcGridAxis_2_2 intersectingAxes;
        private ListOf_IfcLengthMeasure_2_3 offsetDistances;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // isFirst places separators between items inside one list, while ds.firstAttrib places
            // them between attributes, so isFirst is reset before each list.
            bool isFirst = true;
            if (DebugListOpen(IntersectingAxes, ref ds.firstAttrib))
            {
                foreach (IfcId id in IntersectingAxes) DebugIfcId(id, ref isFirst);
                Console.Write(")");
            }

            isFirst = true;
            if (DebugListOpen(OffsetDistances, ref ds.firstAttrib))
            {
                foreach (IfcLengthMeasure id in OffsetDistances) IfcType.DebugType(id, ref isFirst);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCVIRTUALGRIDINTERSECTION"; }

        public ListOf_IfcGridAxis_2_2 IntersectingAxes
        {
            get { return intersectingAxes; }
        }

        public ListOf_IfcLengthMeasure_2_3 OffsetDistances
        {
            get { return offsetDistances; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // The first list is never the last attribute, so it always closes with a plain comma.
            RStepDelimiter delim = RStepDelimiter.Komma;

            // When ReadListBegin returns false the list field stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                intersectingAxes = new ListOf_IfcGridAxis_2_2();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    // Each element is read with KommaParen and the loop runs until the reader sets
                    // lastAttrib. An element for which ReadIfcId returns false is not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref lastAttrib))
                    {
                        intersectingAxes.Add(ifcId);
                    }
                }

                rs.reader.ReadListEnd(delim);
            }

            // Only when this entity is read at the outermost level does the second list end the
            // record, so only then does its delimiter become KommaParen.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                offsetDistances = new ListOf_IfcLengthMeasure_2_3();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string txt, ref lastAttrib))
                    {
                        // Each offset is kept as the text read, wrapped in an IfcLengthMeasure.
                        offsetDistances.Add(new IfcLengthMeasure(txt));
                    }
                }

                rs.reader.ReadListEnd(delim);
            }

        }
    }
}
