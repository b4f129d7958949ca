using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.5.2 Definitions of types 

    // NOTE   The IfcStuctureCurveTypeEnum.PROFILED corresponds to the ProfileSection on the representation RepresentationAsStructuralMember and relies on the assignment of a CrossSectionProfile 
    //        to define the material connected topologically to IfcStructuralCurveMember using IfcRelConnectsMemberCrossSection.  Geometrically a profiled section as structural curve member can 
    //        be represented as either IfcCurveStyledProfile (slab thickness) or IfcSurfaceStyledProfle (cross section profile), derived from IfcStyledProfile.Please refer to the 
    //        RepresentationAsStructuralMember entry on usage conditions.
    //        The IfcStuctureCurveTypeEnum.CABLE defines a flexible curve member which will take up only tensile forces.
    //        The IfcStuctureCurveTypeEnum.TENDON defines a flexible and stretchable curve member with tensile strength, used to pre-load the structure.Tendons are primarily in concrete structures
    //        and may be curved due to the  imposed geometric configuration.
    //        The IfcStuctureCurveTypeEnum.RIGIDSEGMENT defines a rigid curve member which does not have an unstressed length, it will only undergo reduction in stresses supplied by other curve members.
    //        The IfcStuctureCurveTypeEnum.DISCRETE defines a curve that does not point in a defined direction.After structural identification, a discrete structural curve member shall be assigned
    //        an axial orientation and this type of member be treated as a flexible curve member with no compression stiffness, like a cable, or as a rigid axis member with compression and tension stiffness.
    //        The IfcStuctureCurveTypeEnum.EQUALSPACING defines a curve member used only to describe axial equal spacing action supplied by other members.
    //        The IfcStuctureCurveTypeEnum.NOTDEFINED is the default, omitted or unknown value of the component type.
    // HISTORY New entity in IFC2x2
    // IfcStructuralCurveMemberVarying = ENTITY 
    //    SUBTYPE OF IfcStructuralCurveMember;
    //  END_ENTITY;

    public class IfcStructuralCurveMemberVarying : IfcStructuralCurveMember {
        /// <summary>
        /// Prints nothing of its own; the base prints PredefinedType and this closes the line at
        /// the outermost level.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCURVEMEMBERVARYING";
        }

        /// <summary>
        /// Not wrapped in a nesting increase, so the base sees the caller's nesting and reads
        /// PredefinedType as the record's last attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            base.ReadStep(rs);
        }

        /// <summary>
        /// The base adds every attribute including PredefinedType; this level only brackets them
        /// with the entity under this type's name.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
