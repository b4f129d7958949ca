/*
 * Carries no attributes of its own beyond the context it extends, and reading goes straight to the
 * base without touching nesting. Transfer is the outermost step: it asks EntityBegin with this
 * type string and skips everything if that returns false. Otherwise it writes the base attributes
 * under raised nesting, then attached data, then the entity end.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProjectLibrary : IfcContext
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
        { return "IFCPROJECTLIBRARY"; }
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
