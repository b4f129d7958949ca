/*
 * A point entity with no attributes of its own. ReadStep delegates unchanged to the geometric
 * representation item, and at the top level the debug line ends with " ... " instead of a closing
 * parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPoint: IfcGeometricRepresentationItem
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
            return "IFCPOINT";
        }

        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion
    }
}
