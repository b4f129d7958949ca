/*
 * Extends the space boundary with one optional reference to a parent boundary of the 1st level
 * type, read after all inherited attributes.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcRelSpaceBoundary1stLevel : IfcRelSpaceBoundary { // IFCRELSPACEBOUNDARY1STLEVEL
        private IfcId parentBoundary;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(parentBoundary, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELSPACEBOUNDARY1STLEVEL";
        }

        public IfcId ParentBoundary { get { return parentBoundary; } }

        /// <summary>
        /// The as cast also accepts a 2nd level boundary, which derives from this class; any other
        /// entity type yields null.
        /// </summary>
        public IfcRelSpaceBoundary1stLevel GetParentBoundary() {
            return (parentBoundary == null) ? null : ifcDB.GetEntity(parentBoundary.DbId) as IfcRelSpaceBoundary1stLevel;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // Komma is replaced at once when this is the outermost class, because parentBoundary
            // is the only attribute read here and so the last.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref parentBoundary);
        }
    }
}
