/*
 * Holds a monetary unit's currency label. ReadStep reads only that one attribute and does not call
 * the base reader, while DoDebug still lets the base print first and closes the record at nesting
 * zero.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcMonetaryUnit : IfcEntity {
        // Attributes are set when the entity is read from a STEP file.
        IfcLabel currency;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(currency, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString() { return ("IFCMONETARYUNIT"); }
        // Attribute accessors.
        public IfcLabel Currency { get { return currency; } }    // Getter
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter sep = RStepDelimiter.Komma;
            // The currency is the only attribute read here, so at the outermost level it is
            // followed by the closing parenthesis.
            if (rs.reader.nesting == 0) {
            sep = RStepDelimiter.KommaParen;
            }
            if( rs.reader.ReadNextAttrib( RStepOccurrence.Required, sep, out string sbuf ) )
            {
                currency = new IfcLabel( sbuf );
            }
        }
    }
}
