/*
 * Extends a structural action with two enums, an optional projected-or-true-length flag and the
 * surface activity type, and reads, prints and transfers them after the inherited attributes.
 * Transfer can drop each enum when it holds its unset value: not_set for the first and NOTDEFINED
 * for the second.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralSurfaceAction
  SUBTYPE OF (IfcStructuralAction);
    ProjectedOrTrue : OPTIONAL IfcProjectedOrTrueLengthEnum;
    PredefinedType : IfcStructuralSurfaceActivityTypeEnum;
  END_ENTITY; */

    public class IfcStructuralSurfaceAction : IfcStructuralAction
    {
        IfcProjectedOrTrueLengthEnum projectedOrTrue;
        IfcStructuralSurfaceActivityTypeEnum predefinedType;
        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(projectedOrTrue.ToString("G"), ref ds.firstAttrib);
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
                return;
            }
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSTRUCTURALSURFACEACTION";
        }

        #endregion

        #region Getting Attributes
        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue => projectedOrTrue;
        public IfcStructuralSurfaceActivityTypeEnum PredefinedType => predefinedType;

        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // This attribute is optional: when the reader reports no value, projectedOrTrue keeps
            // whatever it held before this call.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string attribStr))
                Enum.TryParse(attribStr, out projectedOrTrue);
            // Only predefinedType, the last attribute, takes the closing delimiter when this is
            // the outermost read.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attribStr))
                Enum.TryParse(attribStr, out predefinedType);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet on, a not_set value is skipped; with it off, the name is
            // always written, not_set included.
            if (!ts.IgnoreEnumsNotSet() || projectedOrTrue != IfcProjectedOrTrueLengthEnum.not_set)
                ts.AddEnum("ProjectedOrTrue", projectedOrTrue.ToString("G"));
            // The same rule applies here, but keyed to NOTDEFINED, which is this enum's unset
            // value.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcStructuralSurfaceActivityTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
                return;
            }
        }
        #endregion

    }


}
