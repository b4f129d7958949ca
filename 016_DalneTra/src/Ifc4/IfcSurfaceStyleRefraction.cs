/*
 * Adds two optional real numbers to the inherited presentation attributes; ReadStep parses them
 * after the base attributes and DoDebug prints them in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyleRefraction
    public class IfcSurfaceStyleRefraction : IfcPresentationItem {

        private IfcReal refractionIndex;
        private IfcReal dispersionFactor;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(refractionIndex, ref ds.firstAttrib);
            IfcType.DebugType(dispersionFactor, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLEREFRACTION";
        }

        public IfcReal RefractionIndex {
            get { return refractionIndex; }
        }

        public IfcReal DispersionFactor {
            get { return dispersionFactor; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string stringValue;
            // When the read returns false, nothing is constructed and the field keeps its earlier
            // value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out stringValue)) {
                refractionIndex = new IfcReal(stringValue);
            }
            // The dispersion factor is last, so at nesting 0 its delimiter also takes the closing
            // parenthesis; a subclass call arrives with nesting 1 and keeps Komma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out stringValue)) {
                dispersionFactor = new IfcReal(stringValue);
            }
        } 
    }
}
