/*
 * A predefined-item subtype with no attributes of its own. ReadStep passes straight to
 * IfcPreDefinedItem, which reads the name, and at the top level the debug line ends with " ... ".
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPreDefinedTextFont: IfcPreDefinedItem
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
            return "IFCPREDEFINEDTEXTFONT";
        }

        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        #endregion
    }
}
