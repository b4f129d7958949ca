/*
 * Adds no attributes to IfcPreDefinedItem. ReadStep reads through the base, and DoDebug, when it
 * is the outermost call, ends the printed line with " ... " instead of a closing parenthesis.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedTextFont : IfcPreDefinedItem
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPREDEFINEDTEXTFONT";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
