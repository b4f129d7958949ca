/*
 * Gives a subcontract resource type its required type enum in addition to the construction
 * resource type attributes, reading, printing and transferring it after the base. Each override
 * raises the nesting counter around the base call. That way only the outermost level picks the
 * closing delimiter, prints the final parenthesis and frames the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
/* ENTITY IfcSubContractResourceType
  SUBTYPE OF (IfcConstructionResourceType);
    PredefinedType : IfcSubContractResourceTypeEnum;
  END_ENTITY; */

    public class IfcSubContractResourceType : IfcConstructionResourceType
    {
        /// <summary>
        /// Parsed from the required enum token; an unparsable token leaves the enum default.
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
            return "IFCSUBCONTRACTRESOURCETYPE";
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
            // The single attribute ends the record when read directly, hence KommaParen at nesting
            // 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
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
            // NOTDEFINED is dropped only when the transfer is set to ignore unset enums.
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
