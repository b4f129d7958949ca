/*
 * Adds an optional subcontract resource type enum to the construction resource attributes. The
 * enum is handled after the inherited ones in STEP reading, debug output and transfer, and the
 * outermost call opens and closes the entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/* ENTITY IfcSubContractResource
  SUBTYPE OF (IfcConstructionResource);
    PredefinedType : OPTIONAL IfcSubContractResourceTypeEnum;
  END_ENTITY; */

    public class IfcSubContractResource : IfcConstructionResource
    {
        /// <summary>
        /// Keeps its initial value if the optional attribute is omitted, and takes the enum default
        /// if the token fails to parse.
        /// </summary>
        IfcSubContractResourceTypeEnum predefinedType;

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
            return "IFCSUBCONTRACTRESOURCE";
        }

        #endregion

        #region Getting Attributes
        public IfcSubContractResourceTypeEnum PredefinedType => predefinedType;
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // As the single attribute of this class, it is also the last, so the closing delimiter
            // is chosen before reading it when nesting is 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string attribStr))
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
            // With unset enums ignored, NOTDEFINED is not sent; otherwise every value, NOTDEFINED
            // included, is written by name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcSubContractResourceTypeEnum.NOTDEFINED)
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
