/*
 * A wall subtype with no attributes of its own: reading, debug printing and transfer all reuse
 * IfcWall. This class only supplies its own STEP keyword and the outermost begin and end handling.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcWallElementedCase : IfcWall
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCWALLELEMENTEDCASE"; }
        
        /// <summary>
        /// Nesting is left unchanged, so when this wall is the outermost entity IfcWall reads at
        /// nesting zero and ends the record with KommaParen.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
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
