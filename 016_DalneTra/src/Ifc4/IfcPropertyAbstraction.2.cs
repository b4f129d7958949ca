/*
 * Root class for IfcProperty. It adds no attributes, and its ReadStep reads nothing. TransferData
 * hands to the base transfer only when the property nesting counter shows a subclass call, and
 * returns at nestingProperty 0. DoDebug prints the base output and, when it is the outermost call,
 * a " ... " line.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcPropertyAbstraction : IfcEntity
    {
        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROPERTYABSTRACTION"; }
        #endregion

        #region ATTRIBUTES

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nestingProperty == 0) return;
            base.TransferData(ts);
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
