/*
 * Acts as an attribute-free layer between structural activities and the concrete reaction
 * entities, passing reading on to the base and limiting transfer to calls made from a subclass.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralReaction
  SUBTYPE OF (IfcStructuralActivity);
  END_ENTITY; */

    public class IfcStructuralReaction : IfcStructuralActivity
    {
        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // At the outermost level it prints an ellipsis line rather than a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSTRUCTURALREACTION";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 nothing is opened or written, so only subclasses, which call this with
            // raised nesting, get the inherited attributes transferred.
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
        #endregion

    }
}
