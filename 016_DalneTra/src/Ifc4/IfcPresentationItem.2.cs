/*
 * Root presentation entity with no attributes. ReadStep reads nothing and does not call the base,
 * so a subclass such as IfcPreDefinedItem starts its record with its own first attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPresentationItem: IfcEntity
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
            return "IFCPRESENTATIONITEM";
        }

        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
        }
        #endregion
    }
}
