/*
 * Represents a crew resource that adds no attributes to its construction-resource base, so debug
 * printing, STEP reading and data transfer defer to the base and differ only in where the
 * outermost entity is closed.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCrewResource
    //  SUBTYPE OF (IfcConstructionResource);
    //END_ENTITY;
    public class IfcCrewResource : IfcConstructionResource
    {
       
        #region Uii
        /// <summary>
        /// Raising nesting hides the outermost position from base classes; the call that returns to
        /// zero closes the printed entity.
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
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCREWRESOURCE";
        }
        #endregion
        #region Ifc Attributes
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
            #region Attributes
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
        #region TransferData
        /// <summary>
        /// Only the outermost call opens the entity and returns early if EntityBegin refuses;
        /// nested base calls neither open nor close it, and attached data is sent before EntityEnd.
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
