/*
 * Names the concrete styled representation type, which adds no attributes and relies on
 * IfcStyleModel and IfcRepresentation for reading and debug output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStyledRepresentation
  SUBTYPE OF (IfcStyleModel);
  END_ENTITY; */

    public class IfcStyledRepresentation : IfcStyleModel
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
            return "IFCSTYLEDREPRESENTATION";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, since the base's last attribute also ends this entity.
            base.ReadStep(rs);
        }
        #endregion

    }

}
