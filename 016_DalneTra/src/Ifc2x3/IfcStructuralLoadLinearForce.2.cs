/*
 * Reads and prints a static linear load given as three force and three moment components along X,
 * Y and Z, each optional. ReadStep first reads the IfcStructuralLoadStatic attributes with nesting
 * raised, then the six components in a fixed order: force X, Y, Z, then moment X, Y, Z. DoDebug
 * prints them in the same order. A component the reader reports as absent stays null, so callers
 * must check each property before using it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.19.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    // IfcStructuralLoadLinearForce = ENTITY
    //    SUBTYPE OF IfcStructuralLoadStatic;
    //        LinearForceX     : OPTIONAL IfcLinearForceMeasure;
    //        LinearForceY     : OPTIONAL IfcLinearForceMeasure;
    //        LinearForceZ     : OPTIONAL IfcLinearForceMeasure;
    //        LinearMomentX        : OPTIONAL IfcLinearMomentMeasure;
    //        LinearMomentY        : OPTIONAL IfcLinearMomentMeasure;
    //        LinearMomentZ        : OPTIONAL IfcLinearMomentMeasure;
    //  END_ENTITY;

    public class IfcStructuralLoadLinearForce : IfcStructuralLoadStatic {
        /// <summary>
        /// The six fields are independent of each other; any subset may be null after reading.
        /// </summary>
        IfcLinearForceMeasure linearForceX;
        IfcLinearForceMeasure linearForceY;
        IfcLinearForceMeasure linearForceZ;
        IfcLinearMomentMeasure linearMomentX;
        IfcLinearMomentMeasure linearMomentY;
        IfcLinearMomentMeasure linearMomentZ;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            // With nesting raised the base prints its attributes without closing the line, so the
            // components follow on the same output.
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(linearForceX, ref ds.firstAttrib);
            IfcType.DebugType(linearForceY, ref ds.firstAttrib);
            IfcType.DebugType(linearForceZ, ref ds.firstAttrib);
            IfcType.DebugType(linearMomentX, ref ds.firstAttrib);
            IfcType.DebugType(linearMomentY, ref ds.firstAttrib);
            IfcType.DebugType(linearMomentZ, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLOADLINEARFORCE";
        }

        // Properties specific for IfcStructuralLoadLinearForce        
        public IfcLinearForceMeasure LinearForceX {
            get { return linearForceX; }
        }

        public IfcLinearForceMeasure LinearForceY {
            get { return linearForceY; }
        }

        public IfcLinearForceMeasure LinearForceZ {
            get { return linearForceZ; }
        }

        public IfcLinearMomentMeasure LinearMomentX {
            get { return linearMomentX; }
        }

        public IfcLinearMomentMeasure LinearMomentY {
            get { return linearMomentY; }
        }

        public IfcLinearMomentMeasure LinearMomentZ {
            get { return linearMomentZ; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Every component but the last is read with a plain comma, whatever the nesting,
            // because more attributes follow.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Each component is tried in turn whether or not the previous one was present; a false
            // result only leaves that one field null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string vS))
                linearForceX = new IfcLinearForceMeasure(vS);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                linearForceY = new IfcLinearForceMeasure(vS);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                linearForceZ = new IfcLinearForceMeasure(vS);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                linearMomentX = new IfcLinearMomentMeasure(vS);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                linearMomentY = new IfcLinearMomentMeasure(vS);
            // LinearMomentZ closes the record, so at nesting 0 it may be followed by the closing
            // parenthesis instead of a comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                linearMomentZ = new IfcLinearMomentMeasure(vS);
        }
    }
}
