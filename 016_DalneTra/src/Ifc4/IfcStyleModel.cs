/*
 * Sits between representations and styled representations with no attributes of its own. Reading
 * passes straight to IfcRepresentation, and debug printing adds only its outermost line ending.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStyleModel
  ABSTRACT SUPERTYPE OF (ONEOF (IfcStyledRepresentation))
  SUBTYPE OF (IfcRepresentation);
  END_ENTITY; */

    public class IfcStyleModel : IfcRepresentation
    {
        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Ends with an ellipsis line instead of a closing parenthesis when called directly.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSTYLEMODEL";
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

    }
}
