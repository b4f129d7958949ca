/*
 * Adds two optional lists of length measures and an optional ratio to the inherited load
 * attributes. ReadStep builds each list only when the record holds one, so an absent list leaves
 * its field unset, and DoDebug prints a list only when DebugListOpen accepts it. Both methods run
 * the base class first inside a raised nesting counter, so only the outermost class closes the
 * record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceReinforcementArea
    public class IfcSurfaceReinforcementArea : IfcStructuralLoadOrResult {

        private ListOf_IfcLengthMeasure_2_3 surfaceReinforcement1;
        private ListOf_IfcLengthMeasure_2_3 surfaceReinforcement2;
        private IfcRatioMeasure shearReinforcement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Each list gets its own separator flag, so its first element prints without a leading
            // separator even after earlier attributes.
            bool isFirst = true;
            if (IfcEntity.DebugListOpen(SurfaceReinforcement1, ref ds.firstAttrib)) {
                foreach (var a_SurfaceReinforcement1 in SurfaceReinforcement1) {
                    IfcType.DebugType(a_SurfaceReinforcement1, ref isFirst);
                }
                Console.Write(")");
            }
            isFirst = true;
            if (IfcEntity.DebugListOpen(SurfaceReinforcement2, ref ds.firstAttrib)) {
                foreach (var a_SurfaceReinforcement2 in SurfaceReinforcement2) {
                    IfcType.DebugType(a_SurfaceReinforcement2, ref isFirst);
                }
                Console.Write(")");
            }
            IfcType.DebugType(shearReinforcement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACEREINFORCEMENTAREA";
        }

        public ListOf_IfcLengthMeasure_2_3 SurfaceReinforcement1 {
            get { return surfaceReinforcement1; }
        }
        public ListOf_IfcLengthMeasure_2_3 SurfaceReinforcement2 {
            get { return surfaceReinforcement2; }
        }
        public IfcRatioMeasure ShearReinforcement {
            get { return shearReinforcement; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Both lists are followed by another attribute, so they keep the plain comma delimiter
            // whatever the nesting.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string stringValue;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
                surfaceReinforcement1 = new ListOf_IfcLengthMeasure_2_3();
                bool listEnd = false;
                while (!listEnd) {
                    // Each element is read up to a comma or closing parenthesis; the loop runs
                    // until the reader sets listEnd, and a read that returns false adds nothing.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out stringValue, ref listEnd)) {
                        surfaceReinforcement1.Add(new IfcLengthMeasure(stringValue));
                    }
                }
                // After the list, the delimiter that follows it in the record is consumed.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
                surfaceReinforcement2 = new ListOf_IfcLengthMeasure_2_3();
                bool listEnd = false;
                while (!listEnd) {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out stringValue, ref listEnd)) {
                        surfaceReinforcement2.Add(new IfcLengthMeasure(stringValue));
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // Only the shear ratio can be the record's last attribute, so the switch to KommaParen
            // comes after both lists.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out stringValue)) {
                shearReinforcement = new IfcRatioMeasure(stringValue);
            }
        } 
    }
}
