/*
 * Holds a member type's predefined type enumeration, fills it from a STEP record and writes it out
 * for debugging and transfer. ReadStep, DoDebug and TransferData each hand the inherited
 * attributes to the base class first, with the shared nesting counter raised so the base does not
 * finish the record. Each then handles its one attribute, and only the outermost call, at nesting
 * zero, closes or ends the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcMemberType : IfcBuiltElementType {
        // Attributes are set when the entity is read from a STEP file.
        IfcMemberTypeEnum predefinedType;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString() { return ("IFCMEMBERTYPE"); }
        // Attribute accessors.
        public IfcMemberTypeEnum PredefinedType { get { return predefinedType; } }    // Getter
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter sep = RStepDelimiter.Komma;
            // At nesting zero this enum is the record's last attribute, so the reader must expect
            // the closing parenthesis after it, not a comma.
            if (rs.reader.nesting == 0) {
                sep = RStepDelimiter.KommaParen;
            }
            if( rs.reader.ReadNextEnum( RStepOccurrence.Required, sep, out string sbuf ) )
            {
                // The attribute is required, and if the text does not parse, TryParse sets
                // predefinedType to zero, the enum's default value.
                Enum.TryParse<IfcMemberTypeEnum>( sbuf, out predefinedType );
            }
        }
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) {
                // An illegal transfer file request.
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if( !ts.IgnoreEnumsNotSet() || predefinedType != 0 )
            {
                ts.AddEnum( "PredefinedType", predefinedType.ToString("G") );
            }
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
