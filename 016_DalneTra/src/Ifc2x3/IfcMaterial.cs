/*
 * Reads and exposes a material that has a single required name label, and DoDebug prints that name
 * after the base attributes.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterial : IfcEntity {
        
        private IfcLabel name;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Name
            IfcType.DebugType(name, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIAL";
        }
        
        public IfcLabel Name {
            get { return name; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // With only one attribute, the delimiter is chosen up front. At nesting 0 the name
            // must be followed by the record's closing parenthesis; otherwise it is followed by a
            // comma before a subtype's next attribute.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            string attr;
            // If the reader returns no value, name stays null and the Name property returns null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
                name = new IfcLabel(attr);
        }
        public IfcMaterial() {
        }
    }
}
