/*
 * Adds nothing to IfcProductRepresentation. ReadStep calls the base without raising the nesting,
 * because the base's last attribute is also this record's last. DoDebug raises the nesting so that
 * only this level prints the closing parenthesis.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProductDefinitionShape : IfcProductRepresentation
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
            return "IFCPRODUCTDEFINITIONSHAPE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
