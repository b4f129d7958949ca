using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.4.2 Definitions of types 

    // NOTE   The PredefinedType IfcStuctureCurveTypeEnum.PROFILED corresponds to the ProfileSection or ParameterizedProfileSection on the representation RepresentationAsStructuralMember 
    //        and relies on the assignment of a CrossSectionProfile or a SlabThickness to define the material connected topologically to IfcStructuralCurveMember 
    //        using IfcRelConnectsMemberCrossSection.   Geometrically a profiled section as structural curve member can be represented as either IfcCurveStyledProfile (slab thickness) 
    //        or IfcSurfaceStyledProfle (cross section profile), derived from IfcStyledProfile.Please refer to the RepresentationAsStructuralMember entry on usage conditions.
    //        The IfcStuctureCurveTypeEnum.CABLE defines a flexible curve member which will take up only tensile forces.
    //        The IfcStuctureCurveTypeEnum.TENDON defines a flexible and stretchable curve member with tensile strength, used to pre-load the structure.Tendons are primarily in concrete structures 
    //        and may be curved due to the imposed geometric configuration.
    //        The IfcStuctureCurveTypeEnum.RIGIDSEGMENT defines a rigid curve member which does not have an unstressed length, it will only undergo reduction in stresses supplied by other curve members.
    //        The IfcStuctureCurveTypeEnum.DISCRETE defines a curve that does not point in a defined direction.After structural identification, a discrete structural curve member shall be assigned 
    //        an axial orientation and this type of member be treated as a flexible curve member with no compression stiffness, like a cable, or as a rigid axis member with compression and tension stiffness.
    //        The IfcStuctureCurveTypeEnum.EQUALSPACING defines a curve member used only to describe axial equal spacing action supplied by other members.
    //        The IfcStuctureCurveTypeEnum.NOTDEFINED is the default, omitted or unknown value of the component type.
    // HISTORY New entity in IFC Release 2.0
    //IfcStructuralCurveMember = ENTITY
    //    SUBTYPE OF IfcStructuralMember;
    //        PredefinedType      : IfcStructuralCurveTypeEnum;
    //            WHERE
    //                WR1 : (PredefinedType  IfcStructuralCurveTypeEnum.USERDEFINED) OR (EXISTS(SELF.ObjectTypeOf.Propertyfor).Name='PredefinedType'));
    //  END_ENTITY; -- IfcStructuralCurveMember

    public class IfcStructuralCurveMember : IfcStructuralMember {
        /// <summary>
        /// Stays at the enum's default value when the file's text does not parse.
        /// </summary>
        IfcStructuralCurveTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCURVEMEMBER";
        }

        // Properties specific for IfcStructuralCurveMember
        public IfcStructuralCurveTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        /// <summary>
        /// Base attributes are read with raised nesting so none of them consumes the closing
        /// parenthesis meant for PredefinedType.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // Required, yet a text that is not a valid enum name is silently dropped and the
            // default is kept.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string vE))
                Enum.TryParse(vE, out predefinedType);
        }

        /// <summary>
        /// Subclasses such as IfcStructuralCurveMemberVarying call this with raised nesting, so
        /// then only the attributes are added and no entity is begun or ended.
        /// </summary>
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Skipped when unset enums are ignored and the value is zero, the enum's first member.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum(nameof(PredefinedType), predefinedType.ToString("G"));
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
