/*
 * Reads and prints the single optional Name label of a structural connection condition from a STEP
 * entity record; the class adds no transfer step of its own.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.7.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0;
    // IfcStructuralConnectionCondition = ABSTRACT SUPERTYPE OF(ONEOF(IfcFailureConnectionCondition));
    //    Name        : OPTIONAL IfcLabel;
    //  END_IfcStructuralConnectionCondition;

    public class IfcStructuralConnectionCondition : IfcEntity {
        IfcLabel name;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Name goes through IfcType.DebugType with ds.firstAttrib, so its separator continues
            // from whatever the base printed before it.
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCONNECTIONCONDITION";
        }

        // Properties specific for IfcStructuralConnectionCondition
        public IfcLabel Name {
            get { return name; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Name is the last attribute, so a directly read record (nesting 0) accepts a comma or
            // the closing parenthesis after it, while a subtype reading with nesting raised
            // expects a plain comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string vS))
                name = new IfcLabel(vS);
        }
    }
}
