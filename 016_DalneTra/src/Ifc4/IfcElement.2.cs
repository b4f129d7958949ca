/*
 * Adds the optional Tag identifier after the IfcProduct attributes when printing, reading and
 * transferring. TransferData returns at once at nesting zero, so this class never opens an entity
 * of its own and contributes Tag only while a subtype is transferring itself.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElement
   //  SUBTYPE OF (IfcProduct);
   //  Tag : OPTIONAL IfcIdentifier;
   //END_ENTITY;
    public class IfcElement : IfcProduct {
        private IfcIdentifier tag;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(tag, ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString() => "IFCELEMENT";

        public IfcIdentifier Tag {
            get {
                return tag;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // At nesting zero Tag is the last attribute, so its delimiter also takes the closing
            // parenthesis of the list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ai;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out ai)) {
               // When the reader reports no value, tag keeps whatever it held before.
               tag = new IfcIdentifier(ai);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0) {
                return;
            }

            base.TransferData(ts);

            // Runs after the base, so Tag follows the IfcProduct attributes in the output.
            TypeTransferData(ts, tag, "Tag");
        } // TransferData
    } // class IfcElement
} // namespace DalneTra.Ifc4
