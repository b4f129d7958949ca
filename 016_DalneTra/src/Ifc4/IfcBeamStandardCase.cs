using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// IfcBeamStandardCase
    /// <summary>
    /// The IfcBeamStandardCase is a normative subtype of IfcBeam with the following constraints to the standard case:
    /// - The material is IfcMaterialProfileSet or IfcMaterialProfileSetUsage.
    /// - The IfcMaterialProfile does not define an opening within the profile used; furthermore the profile is not a composite profile.
    /// - The representation is IfcSweptAreaSolid, either being IfcExtrudedAreaSolid or IfcRevolvedAreaSolid.
    /// - The profile of the IfcMaterialProfile shall be the same as that used at the IfcSweptAreaSolid.SweptArea.
    /// - If the parameterizable profile is used at IfcSweptAreaSolid.SweptArea it shall be of the same type as the IfcMaterialProfile.Profile; 
    ///   for example IfcRectangleProfileDef has to be used at both.
    /// - If the arbitrary profile is used at IfcSweptAreaSolid.SweptArea it shall of the same type as the IfcMaterialProfile.Profile when the IfcMaterialProfile.Profile 
    ///   is arbitrary but not parameterized; for example IfcArbitraryClosedProfileDef has to be used at both.
    /// - The swept shape of the IfcSweptAreaSolid is along the IfcSweptAreaSolid.SweptArea normal axes.
    /// - The IfcExtrudedAreaSolid.ExtrudedDirection is parallel to the item's x axis, excluding a potential inclination as defined by the 
    ///   IfcExtrudedAreaSolid.Depth attribute.
    /// - The IfcExtrudedAreaSolid.Scale shall be either omitted or be unity for an isotropic scaling properly handled at IfcSweptAreaSolid.SweptArea.
    /// - The IfcRevolvedAreaSolid.Axis is parallel to the item's x axis.
    /// - The IfcRevolvedAreaSolid.Angle is is equal to 360° and the IfcRevolvedAreaSolid.Axis lies within the x-y plane of the item's local placement.
    /// - The type of the beam is IfcBeamTypeEnum.BEAM.
    /// - The alignment for the beam shall only include a Horizontal or Segmented Alignment, but no Vertical segments.
    /// </summary>
    public class IfcBeamStandardCase: IfcBeam
    {
        /// <summary>
        /// This entity adds no attributes of its own. It only closes the line at the outermost
        /// level.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCBEAMSTANDARDCASE";
        }

        /// <summary>
        /// Adds no attributes, so the read is left entirely to IfcBeam. Because nesting is not
        /// raised here, IfcBeam reads its last attribute as the end of the entity.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Transfers under the name IFCBEAMSTANDARDCASE. The nested base call adds the IfcBeam
        /// attributes, including PredefinedType, to this same entity.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            // Opens the entity only when this class is the outermost one. A refusal skips the
            // whole transfer.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Only the outermost level adds attached data and ends the entity, which keeps the
            // base call from closing it early.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
