/*
 * Passes the element type attributes through unchanged and has no attributes of its own. ReadStep
 * calls the base without changing nesting, so the base chooses its last delimiter as if it had
 * been called directly. TransferData adds nothing at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpatialStructureElementType : IfcElementType
    {
        /*
         ENTITY IfcSpatialStructureElementType
      SUBTYPE OF (IfcElementType);
      END_ENTITY;
		*/

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed directly, the line ends with an ellipsis instead of a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSPATIALSTRUCTUREELEMENTTYPE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 no entity is open, so nothing is transferred.
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
    }
}
