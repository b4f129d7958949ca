using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The physical representation of an IfcVirtualElement is limited to a Plan representation, all other representations are not applicable.</p>
    /// </summary>

    public class IfcVirtualElement : IfcElement
    {
        
        /// <summary>
        /// No own attributes; the dump line is closed only when this is the outermost type.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVIRTUALELEMENT"; }

        // SELECT list for attributes

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        /// <summary>
        /// This type only wraps the supertype export inside its own entity name at the top level.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
    	        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Attached data follows the attributes and must come before the entity end.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
