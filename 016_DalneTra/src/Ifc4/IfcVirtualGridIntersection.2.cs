/*
 * Holds two lists, references to grid axes and length measures, for an IFCVIRTUALGRIDINTERSECTION
 * record. It derives directly from IfcEntity and reads both lists itself without calling the base
 * read, so the first list starts the attribute data. The debug print writes each list as a
 * parenthesized group after the base output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVirtualGridIntersection : IfcEntity
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The flag is reset for each list, so the separator state starts fresh for that list's
            // items.
            Boolean firstElement = true;
            if (DebugListOpen(IntersectingAxes, ref ds.firstAttrib))
            {
                foreach (IfcId item in IntersectingAxes)
                {
                    DebugIfcId(item, ref firstElement);
                }
                Console.Write(")");
            }

            firstElement = true;
            if (DebugListOpen(OffsetDistances, ref ds.firstAttrib))
            {
                foreach (IfcLengthMeasure item in OffsetDistances)
                {
                    IfcType.DebugType(item, ref firstElement);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCVIRTUALGRIDINTERSECTION";
        }


        private ListOf_IfcGridAxis_2_2 intersectingAxes;
        public ListOf_IfcGridAxis_2_2 IntersectingAxes
        {
            get { return intersectingAxes; }
        }

        private ListOf_IfcLengthMeasure_2_3 offsetDistances;
        public ListOf_IfcLengthMeasure_2_3 OffsetDistances
        {
            get { return offsetDistances; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The list field is created only when a list begins; otherwise it stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                intersectingAxes = new ListOf_IfcGridAxis_2_2();
                Boolean endOfList = false;
                while (!endOfList)
                {
                    // Items are read until the reader reports the end of the list; an item that
                    // yields no id is not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId val, ref endOfList))
                    {
                        intersectingAxes.Add(val);
                    }
                }
                // This list ends with a comma because the offsets list follows it.
                rs.reader.ReadListEnd(delimiter);
            }


            // Only the last list may close the record, and only at top level.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                offsetDistances = new ListOf_IfcLengthMeasure_2_3();
                Boolean endOfList = false;
                while (!endOfList)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out String val, ref endOfList))
                    {
                        // Each raw token becomes an IfcLengthMeasure built from its text.
                        offsetDistances.Add(new IfcLengthMeasure(val));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
