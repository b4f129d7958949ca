/*
 * Gives a surface reaction its activity type enum on top of the inherited reaction attributes.
 * Reading, debug printing and transfer each handle the base first with nesting raised. Because
 * IfcStructuralReaction emits nothing for transfer at nesting 0, this class opens and closes the
 * entity itself.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralSurfaceReaction
  SUBTYPE OF (IfcStructuralReaction);
    PredefinedType : IfcStructuralSurfaceActivityTypeEnum;
  END_ENTITY; */

    public class IfcStructuralSurfaceReaction : IfcStructuralReaction
    {
        IfcStructuralSurfaceActivityTypeEnum predefinedType;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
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
            return "IFCSTRUCTURALSURFACEREACTION";
        }

        #endregion

        #region Getting Attributes
        public IfcStructuralSurfaceActivityTypeEnum PredefinedType => predefinedType;
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raised nesting makes the base read its last attribute with a plain comma, leaving
            // the closing parenthesis for predefinedType.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // predefinedType is the only attribute of this class, so the closing delimiter applies
            // to it whenever this is the outermost read.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // An unparsable token leaves predefinedType at the enum default, through TryParse.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attribStr))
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
            // The enum is sent unless unset enums are ignored and the value is NOTDEFINED.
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
