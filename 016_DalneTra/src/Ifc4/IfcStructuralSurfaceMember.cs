/*
 * Adds a surface member's type enum and optional thickness to the structural member attributes,
 * and moves both through STEP reading, debug output and transfer.
 * IfcStructuralSurfaceMemberVarying reads through this class without raising nesting, so the
 * closing-delimiter logic here also ends that subtype's records.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /* ENTITY IfcStructuralSurfaceMember
    SUBTYPE OF (IfcStructuralMember);
      PredefinedType : IfcStructuralSurfaceMemberTypeEnum;
      Thickness : OPTIONAL IfcPositiveLengthMeasure;
    END_ENTITY; */

    public class IfcStructuralSurfaceMember : IfcStructuralMember
    {
        IfcStructuralSurfaceMemberTypeEnum predefinedType;
        /// <summary>
        /// Stays null when the optional thickness is omitted in the file.
        /// </summary>
        IfcPositiveLengthMeasure thickness;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(thickness, ref ds.firstAttrib);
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
            return "IFCSTRUCTURALSURFACEMEMBER";
        }

        #endregion

        #region Getting Attributes
        public IfcStructuralSurfaceMemberTypeEnum PredefinedType => predefinedType;
        public IfcPositiveLengthMeasure Thickness => thickness;

        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attribStr))
                Enum.TryParse(attribStr, out predefinedType);
            // Thickness is last, so at nesting 0 it must also accept the entity's closing
            // parenthesis.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The raw attribute text is handed to IfcPositiveLengthMeasure to convert.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attribStr))
                thickness = new IfcPositiveLengthMeasure(attribStr);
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
            // NOTDEFINED is skipped only when the transfer ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcStructuralSurfaceMemberTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            IfcBase.TypeTransferData(ts, thickness, "Thickness");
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
