/*
 * Represents a curtain wall with no attributes beyond its building-element base; reading, printing
 * and transfer pass straight to the base, and only the outermost call frames the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurtainWall
    //  SUBTYPE OF (IfcBuildingElement);
    //END_ENTITY;
   public class IfcCurtainWall: IfcBuildingElement
    {
        #region Attributes for Fields
        #endregion
        #region Uii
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
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURTAINWALL";
        }
        #endregion
        #region Ifc Attributes
        #endregion
        #region ReadStep
        /// <summary>
        /// No nesting change is needed: without own attributes the base's final attribute is the
        /// entity's final one, so its stop rule holds.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
            #region Inverses
            #endregion
        }
        #endregion
        #region TransferData
        /// <summary>
        /// EntityBegin at nesting zero may refuse the entity, which aborts the whole transfer; the
        /// base runs one level deeper, so only this call sends attached data and calls EntityEnd.
        /// </summary>
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
    }
}
