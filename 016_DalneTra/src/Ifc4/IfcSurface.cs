/*
 * Serves as the attribute-free surface level above the bounded, elementary and swept surface
 * entities. Reading is forwarded to the geometric representation item, and an ellipsis line is
 * printed when debug output ends at this level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcSurface
  ABSTRACT SUPERTYPE OF
    (ONEOF (IfcBoundedSurface,
            IfcElementarySurface,
            IfcSweptSurface))
  SUBTYPE OF (IfcGeometricRepresentationItem);
  END_ENTITY; */

    public class IfcSurface : IfcGeometricRepresentationItem
    {
        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // At the outermost level it prints an ellipsis rather than a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSURFACE";
        }

        #endregion

        #region Getting Attributes
        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, so the base's last attribute also closes this entity.
            base.ReadStep(rs);
        }
        #endregion

    }
}
