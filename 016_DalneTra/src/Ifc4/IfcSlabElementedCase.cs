/*
 * Slab subtype with no attributes of its own. Reading, debug printing and transfer all defer to
 * IfcSlab, and only the type string and the entity framing belong to this class.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSlabElementedCase : IfcSlab
    {
        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raised nesting stops IfcSlab from printing the parenthesis, so this call prints it
            // once at top level.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSLABELEMENTEDCASE";
        }

        //******************************************************************


        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised here, so IfcSlab treats the read as top level; at nesting 0 it
            // reads the predefined type with KommaParen and closes the record.
            base.ReadStep(rs);
        }

        //******************************************************************

        public override void TransferData(IfcTransfer ts)
        {
            // The entity is opened under this class's own type string; IfcSlab then runs at
            // nesting 1 and neither begins nor ends it.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
