/*
 * Carries a structural result group's analysis theory enum, an optional link to a load group and a
 * linearity flag, on top of the group attributes. Reading, debug printing and transfer each handle
 * the base attributes first under a raised nesting counter. The attributes of this class follow in
 * schema order.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralResultGroup
  SUBTYPE OF (IfcGroup);
    TheoryType : IfcAnalysisTheoryTypeEnum;
    ResultForLoadGroup : OPTIONAL IfcStructuralLoadGroup;
    IsLinear : BOOLEAN;
  END_ENTITY; */

    public class IfcStructuralResultGroup : IfcGroup
    {
        IfcAnalysisTheoryTypeEnum theoryType;
        /// <summary>
        /// Database id of the load group, or null when the optional attribute is omitted.
        /// </summary>
        IfcId resultForLoadGroup;
        IfcBoolean isLinear;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(theoryType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(resultForLoadGroup, ref ds.firstAttrib);
            IfcType.DebugType(isLinear, ref ds.firstAttrib);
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
            return "IFCSTRUCTURALRESULTGROUP";
        }

        #endregion

        #region Getting Attributes

        public IfcAnalysisTheoryTypeEnum TheoryType => theoryType;
        public IfcId ResultForLoadGroup => resultForLoadGroup;
        /// <summary>
        /// Resolves the stored id through the entity database; returns null for a missing id or for
        /// an entity that is not a load group.
        /// </summary>
        public IfcStructuralLoadGroup GetResultForLoadGroup()
        {
            return resultForLoadGroup != null ? ifcDB.GetEntity(resultForLoadGroup.DbId) as IfcStructuralLoadGroup : null;
        }
        public IfcBoolean IsLinear => isLinear;
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // If the token is not a name in the enum, TryParse sets theoryType to the enum's
            // default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attribStr))
                Enum.TryParse(attribStr, out theoryType);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref resultForLoadGroup);
            // isLinear is the final attribute, so only it switches to the closing delimiter at
            // nesting 0; the two attributes before it always read with Komma.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The raw attribute text is handed to IfcBoolean to convert.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attribStr))
                isLinear = new IfcBoolean(attribStr);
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
            // The enum is sent unless the transfer skips unset enums and the value is not_set. For
            // example, not_set with skipping on is left out; every other value is always sent.
            if (!ts.IgnoreEnumsNotSet() || theoryType != IfcAnalysisTheoryTypeEnum.not_set)
                ts.AddEnum("TheoryType", theoryType.ToString("G"));
            IfcBase.TypeTransferData(ts, isLinear, "IsLinear");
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
