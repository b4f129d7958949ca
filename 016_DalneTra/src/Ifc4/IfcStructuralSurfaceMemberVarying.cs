/*
 * Marks a surface member as varying without adding attributes. All values come from
 * IfcStructuralSurfaceMember; this class supplies only its own type string and the outermost
 * record framing for debug output and transfer.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralSurfaceMemberVarying
  SUBTYPE OF (IfcStructuralSurfaceMember);
  END_ENTITY; */

    public class IfcStructuralSurfaceMemberVarying : IfcStructuralSurfaceMember
    {
        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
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
            return "IFCSTRUCTURALSURFACEMEMBERVARYING";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, so when this entity is read directly,
            // IfcStructuralSurfaceMember sees nesting 0 and reads thickness with the closing
            // delimiter, which ends this entity too.
            base.ReadStep(rs);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            // The entity opened here carries the varying type name, while the raised nesting keeps
            // the base from opening a second one.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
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
