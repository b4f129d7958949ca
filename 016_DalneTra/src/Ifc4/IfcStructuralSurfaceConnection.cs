/*
 * Models a surface connection with no attributes of its own. Reading defers wholly to
 * IfcStructuralConnection, while debug output and transfer wrap the inherited attributes in a
 * record that this class opens and closes when called at the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralSurfaceConnection
  SUBTYPE OF (IfcStructuralConnection);
  END_ENTITY; */

    public class IfcStructuralSurfaceConnection : IfcStructuralConnection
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
            return "IFCSTRUCTURALSURFACECONNECTION";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is left unchanged, so the base treats its last attribute as the end of this
            // entity.
            base.ReadStep(rs);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin uses this class's type string, so the record is labelled as a surface
            // connection even though all of its attributes come from the base.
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
