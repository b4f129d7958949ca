/*
 * Represents a point reaction with no attributes of its own. Reading goes straight to the base
 * classes, while debug printing and transfer wrap the inherited attributes in a record that this
 * class opens and closes at the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStructuralPointReaction
  SUBTYPE OF (IfcStructuralReaction);
  END_ENTITY; */

    public class IfcStructuralPointReaction : IfcStructuralReaction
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
            return "IFCSTRUCTURALPOINTREACTION";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised here because this class adds no attributes: the base's last
            // attribute is also this entity's last, so at nesting 0 it must read with the
            // closing-parenthesis delimiter.
            base.ReadStep(rs);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            // This class has to open the entity itself, because IfcStructuralReaction returns
            // without output at nesting 0; the raised nesting lets it forward to its own base.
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
