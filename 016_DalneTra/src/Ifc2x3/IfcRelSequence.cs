/*
 * Reads and prints a relationship between two process ids, with a time lag and a sequence kind.
 * ReadStep reads the two required ids, then the time lag text wrapped in an IfcTimeMeasure, then
 * the enum. DoDebug prints them in that order after the inherited attributes. GetRelatingProcess
 * and GetRelatedProcess look their ids up in ifcDB only when they are called.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelSequence : IfcRelConnects
    {
        IfcId relatingProcess;
        IfcId relatedProcess;
        IfcTimeMeasure timeLag;
        IfcSequenceEnum sequenceType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingProcess, ref ds.firstAttrib);
            DebugIfcId(relatedProcess, ref ds.firstAttrib);
            IfcType.DebugType(timeLag, ref ds.firstAttrib);
            // The "G" format writes the member name of a defined enum value rather than its
            // number.
            DebugEnum(sequenceType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELSEQUENCE";
        }
        public IfcId RelatingProcess { get { return relatingProcess; } }

        /// <summary>
        /// IdRef is resolved with key "RelatingProcess"
        /// </summary>
        public IfcProcess GetRelatingProcess()
        {
            // Yields null both when no id was read and when the entity found is not an IfcProcess.
            if (relatingProcess != null) return ifcDB.GetEntity(relatingProcess.DbId) as IfcProcess;
            return null;
        }
        public IfcId RelatedProcess { get { return relatedProcess; } }

        /// <summary>
        /// IdRef is resolved with key "RelatedProcess"
        /// </summary>
        public IfcProcess GetRelatedProcess()
        {
            if (relatedProcess != null) return ifcDB.GetEntity(relatedProcess.DbId) as IfcProcess;
            return null;
        }
        public IfcTimeMeasure TimeLag { get { return timeLag; } }
        public IfcSequenceEnum SequenceType { get { return sequenceType; } }

        //Constructor
        public IfcRelSequence() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatingProcess);
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatedProcess);
            // timeLag is assigned only when the reader reports a value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string timeLagText))
                timeLag = new IfcTimeMeasure(timeLagText);
            // sequenceType is the last attribute of the record, so only it switches to KommaParen
            // at nesting 0.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            // If the text names no member, Enum.TryParse sets sequenceType to the enum's default
            // value, which is zero.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, deli, out string sequenceTypeText))
                Enum.TryParse(sequenceTypeText, out sequenceType);
        }
    }
}
