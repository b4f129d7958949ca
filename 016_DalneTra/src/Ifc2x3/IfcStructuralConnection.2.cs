using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.9.2 Definitions of types 

    // NOTE   The definition of a structural analysis model shall consists as a minimum of the following set of connected information:
    //  a) IfcStructuralLoad and IfcStructuralAction through the relationship IfcStructuralLoadGroup including its sub-types,
    //       This defines the actions taken into account for the structural analyses
    //  b) IfcStructuralAnalysisModel 
    //       This connects actions and analysis, i.e. actions are applied through the analysis.
    //  c) IfcStructuralResultGroup, IfcStructuralLoad and IfcStructuralResult, supported by its sub-types,
    //       This is the results of the analysis. If the results need to be reported for individual actions these need to be related as specified above.
    //  d) The structural analysis domain objects, including IfcStructuralSurfaceMember, IfcStructuralMember, 
    //       IfcStructuralCurveConnection, IfcStructuralPointConnection, IfcRelConnectsStructuralMember, 
    //       IfcRelConnectsStructuralActivity (and specializing subtypes).
    //       These link loads and analysis results to product geometry

    // HISTORY  New entity in IFC Release 2.0
    // IfcStructuralConnection = ABSTRACT SUPERTYPE OF (ONEOF(IfcStructuralCurveConnection, IfcStructuralPointConnection))
    //  SUBTYPE OF IfcStructuralItem;
    //    AppliedCondition    : OPTIONAL IfcBoundaryCondition;
    //  WHERE
    //    WR1 : SIZEOF(QUERY(temp <* USEDIN(SELF, 'IFC2X3.IFCRELCONNECTSSTRUCTURALMEMBER.RELATEDSTRUCTURALCONNECTION') | 
    //          SIWTYPEOF(temp) = 'IFC2X3.IFCRELCONNECTSSTRUCTURALMEMBER')) <= 1 ? TEXT := 'WR1:Structural connection can only be related once by IfcRelConnectsStructuralMember';
    //  END _IfcStructuralConnection;

    public class IfcStructuralConnection : IfcStructuralItem {
        /// <summary>
        /// Reference to the boundary condition; null when the attribute is omitted in the file.
        /// </summary>
        IfcId appliedCondition;

        /// <summary>
        /// Ends with " ... " at the top level; the type is abstract, so a record of exactly this
        /// type is not expected.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(appliedCondition, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCONNECTION";
        }

        // Properties specific for IfcStructuralConnection
        public IfcId AppliedCondition {
            get { return appliedCondition; }
        }

        /// <summary>
        /// Returns null when the attribute is absent or when the referenced entity is not an
        /// IfcBoundaryCondition.
        /// </summary>
        public IfcBoundaryCondition GetAppliedCondition() {
            if (appliedCondition != null)
                return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // AppliedCondition is the only own attribute and so the last one, which takes the
            // closing parenthesis when this is the outermost reader.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref appliedCondition);
        }

        /// <summary>
        /// Adds nothing at the top level because the abstract type has no export entity of its own;
        /// subclasses call it with raised nesting to pass inherited attributes.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
    }
}
