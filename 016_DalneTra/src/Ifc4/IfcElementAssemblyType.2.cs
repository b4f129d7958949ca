/*
 * Holds the required predefined-type enum of an element assembly type and handles debug printing,
 * STEP reading and transfer. The base class runs first in each method under a raised nesting
 * counter, so inherited attributes come first and the finishing steps happen only at nesting zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElementAssemblyType
   //  SUBTYPE OF (IfcElementType);
   //  PredefinedType : IfcElementAssemblyTypeEnum;
   //END_ENTITY;
    public class IfcElementAssemblyType : IfcElementType {
        /// <summary>
        /// Zero until read, and zero again if Enum.TryParse finds no matching member.
        /// </summary>
        private IfcElementAssemblyTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELEMENTASSEMBLYTYPE";

        public IfcElementAssemblyTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // Only at nesting zero is this the record's last attribute, needing the delimiter that
            // closes the list.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            string ei;
            // Required occurrence; a false return leaves the field untouched.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A zero value is skipped only when the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // class IfcElementAssemblyType
} // namespace DalneTra.Ifc4
