/*
 * Adds an object type label after the inherited object definition attributes for STEP reading,
 * debug output and transfer.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4 {
    public class IfcObject : IfcObjectDefinition {
        // Attributes are set when the entity is read from a STEP file.
        IfcLabel objectType;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(objectType, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(" ... ");
            }
        }
        public override string TypeString() { return ("IFCOBJECT"); }
        // Attribute accessors.
        public IfcLabel ObjectType { get { return objectType; } }    // Getter
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter sep = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                sep = RStepDelimiter.KommaParen;
            }
            // Optional: when absent, objectType is not assigned and keeps its default.
            if( rs.reader.ReadNextAttrib( RStepOccurrence.Optional, sep, out string sbuf ) )
            {
                objectType = new IfcLabel( sbuf );
            }
        }
        public override void TransferData(IfcTransfer ts) {
            // When called at nesting zero, this method writes nothing. It contributes ObjectType
            // only when a subclass calls it with nesting already raised, after the base
            // attributes. Nesting is not raised again here, so the base sees the caller's level.
            if (ts.nesting == 0) {
                return;
            }
            base.TransferData(ts);
            TypeTransferData(ts, objectType, "ObjectType");
        }
    }
}
