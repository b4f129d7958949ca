/*
 * Adds one optional enumeration attribute to the inherited attributes and carries it through
 * ReadStep, DoDebug and TransferData, each time after the base class has handled its own. Each
 * method raises its nesting counter around the base call, so only the outermost class in the chain
 * opens or closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceFeature
    public class IfcSurfaceFeature : IfcFeatureElement {

        private Enums.IfcSurfaceFeatureTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACEFEATURE";
        }

        public Enums.IfcSurfaceFeatureTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Back at nesting 0, this class is the outermost, so its last attribute must also
            // consume the record's closing parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string stringValue;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out stringValue)) {
                Enum.TryParse<Enums.IfcSurfaceFeatureTypeEnum>(stringValue, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // When unset enums are ignored, the zero value counts as unset and is skipped; a
            // failed TryParse also leaves that zero value.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } 
    }
}
