/*
 * Adds no attributes to IfcPreDefinedSymbol. Reading and debug printing defer to the base. DoDebug
 * raises the nesting counter around the base call so that only the outermost call prints the
 * closing parenthesis.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedTerminatorSymbol : IfcPreDefinedSymbol
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPREDEFINEDTERMINATORSYMBOL";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
