/*
 * Adds no attributes to IfcProductRepresentation. ReadStep calls the base without raising nesting,
 * since the base's last attribute is also this entity's last, and DoDebug raises nesting so only
 * this class ends the printed line.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProductDefinitionShape : IfcProductRepresentation
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPRODUCTDEFINITIONSHAPE"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}
