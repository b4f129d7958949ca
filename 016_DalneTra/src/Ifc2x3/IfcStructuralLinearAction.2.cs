/*
 * Reads, prints and transfers a linear structural action, adding the required ProjectedOrTrue
 * enumeration after the attributes of IfcStructuralAction. Each method first runs the inherited
 * version with the nesting counter raised, so the base treats its attributes as part of a larger
 * record. It then handles ProjectedOrTrue and, only in the outermost call, finishes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.16.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    //IfcProjectedOrTrueLengthEnum = ENUMERATION OF
    //        (PROJECTED_LENGTH,
    //         TRUE_LENGTH);
    // IfcStructuralLinearAction = ENTITY 
    //   SUPERTYPE OF (IfcStructuralLinearActionVarying)
    //    SUBTYPE OF IfcStructuralAction;
    //      ProjectedOrTrue      : IfcProjectedOrTrueLengthEnum;
    //  END_ENTITY;

    public class IfcStructuralLinearAction : IfcStructuralAction {
        IfcProjectedOrTrueLengthEnum projectedOrTrue;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(projectedOrTrue.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLINEARACTION";
        }

        // Properties specific for IfcStructuralLinearAction
        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue {
            get { return projectedOrTrue; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting makes the base read its last attribute with a plain comma, since
            // ProjectedOrTrue still follows.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // If the token is missing or matches no member name, Enum.TryParse leaves
            // projectedOrTrue at its zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string vE))
                Enum.TryParse(vE, out projectedOrTrue);
        }

        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped only when the transfer ignores unset enums and the value is
            // zero, the same value that a failed or missing parse leaves.
            if (!ts.IgnoreEnumsNotSet() || projectedOrTrue != 0)
                ts.AddEnum(nameof(ProjectedOrTrue), projectedOrTrue.ToString("G"));
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
