/*
 * Holds a quantity set's optional measurement-method label and its required set of
 * physical-quantity references, stored as IfcId values. ReadStep collects the ids from a
 * parenthesized list. TransferData runs only when the target accepts property definitions; it
 * resolves each id through ifcDB and lets the referenced entity transfer itself inside this
 * definition.
 */
using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElementQuantity
   //  SUBTYPE OF (IfcQuantitySet);
   //  MethodOfMeasurement : OPTIONAL IfcLabel;
   //  Quantities : SET [1:?] OF IfcPhysicalQuantity;
   //END_ENTITY;
    public class IfcElementQuantity : IfcQuantitySet {
        private IfcLabel methodOfMeasurement;
        /// <summary>
        /// Stays null when no list was read, which is why TransferData checks it before looping.
        /// </summary>
        private SetOf_IfcPhysicalQuantity_1_n quantities;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(methodOfMeasurement, ref ds.firstAttrib);

            bool first = true;
            // The closing parenthesis is written only for a list that DebugListOpen actually
            // opened.
            if (DebugListOpen(Quantities, ref ds.firstAttrib)) {
                foreach(IfcId id in (IEnumerable<IfcId>)Quantities) {
                    DebugIfcId(id, ref first);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELEMENTQUANTITY";

        public IfcLabel MethodOfMeasurement {
            get {
                return methodOfMeasurement;
            }
        }

        public SetOf_IfcPhysicalQuantity_1_n Quantities {
            get {
                return quantities;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The label is never last, so it uses a plain comma; the list's trailing delimiter
            // becomes KommaParen only at nesting zero.
            RStepDelimiter d = RStepDelimiter.Komma;
            string ai;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out ai)) {
               methodOfMeasurement = new IfcLabel(ai);
            }

            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d)) {
               quantities = new SetOf_IfcPhysicalQuantity_1_n();

               bool last = false;
               while (!last) {
                  // Items in the list are followed by a comma or by the list's own closing
                  // parenthesis, so KommaParen is passed whatever the nesting; the loop stops once
                  // ReadIfcId sets last, and items reported as absent are not added.
                  if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref last)) {
                     quantities.Add(id);
                  }
               }

               // Reads the delimiter after the whole list, which depends on whether another class
               // continues the record.
               rs.reader.ReadListEnd(d);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            if (!ts.TransferPropertyDefinition()) {
                return;
            }
            // The definition is opened under the Name value inherited from the base.
            if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, methodOfMeasurement, "MethodOfMeasurement");

            if (quantities != null) {
               // nestingProperty is 0 while the referenced quantities transfer and is reset to -1
               // once they are done.
               ts.nestingProperty = 0;
                foreach (IfcId id in (IEnumerable<IfcId>)Quantities) {
                    IfcEntity e = ifcDB.GetEntity(id.DbId);
                    // Ids with no matching entity in ifcDB are skipped.
                    if (e != null) {
                       e.TransferData(ts);
                    }
                }
               ts.nestingProperty = -1;
            }

            if (ts.nesting == 0) {
                // Unlike the element entities, no TransferAttached call comes before the end.
                ts.PropertyDefinitionEnd();
            }
        } // TransferData
    } // class IfcElementQuantity
} // namespace DalneTra.Ifc4
