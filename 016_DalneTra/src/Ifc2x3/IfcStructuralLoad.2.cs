/*
 * Reads and prints the optional Name label that opens a structural load record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.14.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    // IfcStructuralLoad = ABSTRACT SUPERTYPE OF(IfcStructuralLoadConfiguration)
    //        Name        : OPTIONAL IfcLabel;
    //  END_ENTITY;

    public class IfcStructuralLoad : IfcEntity
    {

        IfcLabel name;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLOAD";
        }

        // Properties specific for IfcStructuralLoad
        public IfcLabel Name {
            get { return name; }
        }

        /// <summary>
        /// No base read is made here, so Name is taken as the first attribute of the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Reached with nesting raised by a subtype, Name ends with a comma; read directly, it
            // may end the record with the closing parenthesis.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string vS))
                name = new IfcLabel(vS);
        }
    }
}
