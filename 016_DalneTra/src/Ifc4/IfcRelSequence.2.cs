/*
 * Holds an ordering link between two processes, with an optional lag-time reference, a sequence
 * enum and an optional user label. ReadStep reads the five attributes in fixed order after the
 * base class. The process and lag references stay as ids until the Get methods resolve them
 * through ifcDB and cast them. Those methods yield null for an absent id or a mismatched type.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 // Schema 'IFC4'
{
    public class IfcRelSequence : IfcRelConnects { // IFCRELSEQUENCE
        private IfcId relatingProcess;
        private IfcId relatedProcess;
        private IfcId timeLag;
        private IfcSequenceEnum sequenceType;
        private IfcLabel userDefinedSequenceType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingProcess, ref ds.firstAttrib);
            DebugIfcId(relatedProcess, ref ds.firstAttrib);
            DebugIfcId(timeLag, ref ds.firstAttrib);
            DebugEnum(sequenceType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedSequenceType, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELSEQUENCE";
        }

        public IfcId RelatingProcess { get { return relatingProcess; } }

        public IfcProcess GetRelatingProcess() {
            return (relatingProcess == null) ? null : ifcDB.GetEntity(relatingProcess.DbId) as IfcProcess;
        }

        public IfcId RelatedProcess { get { return relatedProcess; } }

        public IfcProcess GetRelatedProcess() {
            return (relatedProcess == null) ? null : ifcDB.GetEntity(relatedProcess.DbId) as IfcProcess;
        }

        public IfcId TimeLag { get { return timeLag; } }

        public IfcLagTime GetTimeLag() {
            return (timeLag == null) ? null : ifcDB.GetEntity(timeLag.DbId) as IfcLagTime;
        }

        public IfcSequenceEnum SequenceType { get { return sequenceType; } }

        public IfcLabel UserDefinedSequenceType { get { return userDefinedSequenceType; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingProcess);
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedProcess);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref timeLag);

            // When the optional enum is absent, sequenceType keeps its default value. When the
            // text matches no member name, Enum.TryParse also sets it to the default. Callers of
            // SequenceType cannot tell these two cases apart.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
                Enum.TryParse(s, out sequenceType);

            // Only the user label, the last attribute, switches to KommaParen at nesting 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // A missing label leaves userDefinedSequenceType null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s))
                userDefinedSequenceType = new IfcLabel(s);
        }
    }
}
