/*
 * Adds an optional corresponding boundary reference on top of the 1st level boundary, making it
 * the end of a three-class read chain.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRelSpaceBoundary2ndLevel : IfcRelSpaceBoundary1stLevel { // IFCRELSPACEBOUNDARY2NDLEVEL
        private IfcId correspondingBoundary;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(correspondingBoundary, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELSPACEBOUNDARY2NDLEVEL";
        }

        public IfcId CorrespondingBoundary { get { return correspondingBoundary; } }

        public IfcRelSpaceBoundary2ndLevel GetCorrespondingBoundary() {
            return (correspondingBoundary == null) ? null : ifcDB.GetEntity(correspondingBoundary.DbId) as IfcRelSpaceBoundary2ndLevel;
        }

        /// <summary>
        /// Trace: reading this record at nesting 0 raises the counter to 1 for the 1st level part
        /// and to 2 for the base boundary. Both of those close with Komma, and only
        /// correspondingBoundary ends with KommaParen.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref correspondingBoundary);
        }
    }
}
