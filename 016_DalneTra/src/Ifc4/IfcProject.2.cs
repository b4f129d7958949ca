/*
 * Adds no attributes to a context, and ReadStep hands to the base unchanged, so the base reads
 * with nesting 0 and ends its last attribute at a comma or parenthesis. TransferData opens an
 * entity named by TypeString, lets the base write its attributes with nesting raised, then writes
 * attached data and ends the entity. If EntityBegin returns false, nothing is written.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProject : IfcContext
    {
        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROJECT"; }
        #endregion

        #region ATTRIBUTES
        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
