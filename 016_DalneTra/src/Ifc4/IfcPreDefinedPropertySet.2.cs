/*
 * A property-set-definition subtype with no attributes of its own. Reading delegates to the base.
 * Transfer is skipped entirely for the outermost call and otherwise forwarded to the base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPreDefinedPropertySet: IfcPropertySetDefinition
    {
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPREDEFINEDPROPERTYSET";
        }

        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion
        #region Transfer
        public override void TransferData(IfcTransfer ts)
        {
            // No entity is begun at nesting 0, so a direct call contributes nothing to the
            // transfer; a call with nesting raised passes the inherited attributes on.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
        #endregion
    }
}
