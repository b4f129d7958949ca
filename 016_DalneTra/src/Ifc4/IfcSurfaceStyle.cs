/*
 * Adds a required side enumeration and a required set of style elements to the inherited
 * presentation-style attributes. Set members are read as either entity ids or named typed values,
 * and each is wrapped in a select object.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyle
    public class IfcSurfaceStyle : IfcPresentationStyle {

        private Enums.IfcSurfaceSide side;
        private SetOf_IfcSurfaceStyleElementSelect_1_5 styles;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(side.ToString("G"), ref ds.firstAttrib);
            bool isFirst = true;
            if (IfcEntity.DebugListOpen(Styles, ref ds.firstAttrib)) {
                foreach (var a_Styles in Styles) {
                    DebugSelect(a_Styles, ref isFirst);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLE";
        }

        public Enums.IfcSurfaceSide Side {
            get { return side; }
        }

        public SetOf_IfcSurfaceStyleElementSelect_1_5 Styles {
            get { return styles; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string stringValue;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out stringValue)) {
                // A value that does not parse leaves the side at the enum's zero value.
                Enum.TryParse<Enums.IfcSurfaceSide>(stringValue, out side);
            }
            // The set is the last attribute, so only it may take the closing parenthesis when this
            // class is outermost.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
                styles = new SetOf_IfcSurfaceStyleElementSelect_1_5();
                bool listEnd = false;
                while (!listEnd) {
                    DalneTra.Core.IfcBase temp_0;
                    // Each member is read up to a comma or parenthesis until the reader sets
                    // listEnd; members whose read returns false are not added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out temp_0, ref listEnd)) {
                        styles.Add(new IfcSurfaceStyleElementSelect(temp_0));
                    }
                }
                // The same delimiter is passed here, so the end of the set also ends the record at
                // nesting 0.
                rs.reader.ReadListEnd(delimiter);
            }
        } 
    }
}
