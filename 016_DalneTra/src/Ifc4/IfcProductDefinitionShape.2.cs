/*
 * Adds no attributes to a product representation. ReadStep hands straight to the base without
 * raising the nesting counter, so when this is the outermost type the base keeps nesting 0 and
 * ends its last attribute at a comma or parenthesis.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProductDefinitionShape : IfcProductRepresentation
    {
        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRODUCTDEFINITIONSHAPE"; }
        #endregion

        #region ATTRIBUTES
        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
