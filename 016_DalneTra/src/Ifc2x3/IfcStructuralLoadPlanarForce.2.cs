/*
 * Reads and prints a static planar load with optional force components along X, Y and Z, read
 * after the IfcStructuralLoadStatic attributes. ReadStep, like DoDebug, runs the base version with
 * nesting raised and then handles X, Y and Z in that order. Only the last of the three may be
 * followed by the record's closing parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.20.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    // IfcStructuralLoadPlanarForce = ENTITY
    //    SUBTYPE OF IfcStructuralLoadStatic;
    //        PlanarForceX     : OPTIONAL IfcPlanarForceMeasure;
    //        PlanarForceY     : OPTIONAL IfcPlanarForceMeasure;
    //        PlanarForceZ     : OPTIONAL IfcPlanarForceMeasure;
    //    WHERE
    //        WR31 : EXISTS(PlanarForceX) XOR EXISTS(PlanarForceY) XOR EXISTS(PlanarForceZ);
    //  END_ENTITY;

    public class IfcStructuralLoadPlanarForce : IfcStructuralLoadStatic {
        /// <summary>
        /// Each component is null when the record gives no value for it.
        /// </summary>
        IfcPlanarForceMeasure planarForceX;
        IfcPlanarForceMeasure planarForceY;
        IfcPlanarForceMeasure planarForceZ;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(planarForceX, ref ds.firstAttrib);
            IfcType.DebugType(planarForceY, ref ds.firstAttrib);
            IfcType.DebugType(planarForceZ, ref ds.firstAttrib);
            // At nesting 0 the printed record is closed with ")" after the three components.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLOADPLANARFORCE";
        }

        // Properties specific for IfcStructuralLoadPlanarForce
        public IfcPlanarForceMeasure PlanarForceX {
            get { return planarForceX; }
        }

        public IfcPlanarForceMeasure PlanarForceY {
            get { return planarForceY; }
        }

        public IfcPlanarForceMeasure PlanarForceZ {
            get { return planarForceZ; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting makes the base read its last attribute with a plain comma, since X,
            // Y and Z still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string vS))
                planarForceX = new IfcPlanarForceMeasure(vS);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                planarForceY = new IfcPlanarForceMeasure(vS);
            // Only Z, the final attribute, switches to KommaParen, and only when the planar force
            // is the outermost record being read.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out vS))
                planarForceZ = new IfcPlanarForceMeasure(vS);
        }
    }
}
