/*
 * Holds a building element's overall height and width, taken from the two attributes that follow
 * the inherited ones in a STEP record, and passes them on for debug printing and data transfer.
 * Each method lets the base class handle the inherited attributes first. The shared nesting
 * counter ensures that only the outermost call opens and closes the record or entity.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWindow

    public class IfcWindow : IfcBuildingElement
    {

        private IfcPositiveLengthMeasure overallHeight;
        private IfcPositiveLengthMeasure overallWidth;


        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            IfcType.DebugType(overallHeight, ref ds.firstAttrib);
            IfcType.DebugType(overallWidth, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWINDOW";
        }

        public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }

        public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;

            // Both sizes are optional, and an omitted value leaves its field unset. Only the
            // width, as the final attribute at top level, is read with KommaParen.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) overallHeight = new IfcPositiveLengthMeasure(ret);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) overallWidth = new IfcPositiveLengthMeasure(ret);


        }

        public override void TransferData(IfcTransfer ts)
        {
            // At top level, EntityBegin decides whether this entity is written at all. If it
            // returns false, everything is skipped, including the base attributes.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++; base.TransferData(ts); ts.nesting--;

            TypeTransferData(ts, overallHeight, "OverallHeight");
            TypeTransferData(ts, overallWidth, "OverallWidth");

            // Only the outermost call adds the attached data and closes the entity. A subclass
            // calling this method with nesting raised therefore keeps control of where the entity
            // ends.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
