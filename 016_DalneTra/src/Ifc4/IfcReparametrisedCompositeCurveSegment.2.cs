/*
 * Extends a composite curve segment with one required parameter length, stored as an
 * IfcParameterValue built from the raw attribute text.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 { // Schema 'IFC4'
    public class IfcReparametrisedCompositeCurveSegment : IfcCompositeCurveSegment { // IFCREPARAMETRISEDCOMPOSITECURVESEGMENT
        private IfcParameterValue paramLength;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(paramLength, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCREPARAMETRISEDCOMPOSITECURVESEGMENT";
        }

        public IfcParameterValue ParamLength { get { return paramLength; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // paramLength is the only attribute here and so the last, which is why KommaParen is
            // chosen before reading when this class is outermost. If the read fails, paramLength
            // stays null.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string rval))
                paramLength = new IfcParameterValue(rval);
        }
    }
}
