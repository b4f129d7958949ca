using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>An IfcWall is a vertical construction that bounds and protects a building and provides incidental holding up for other parts. For all inclined walls, sloped walls, battered walls or other non-vertical walls, the IfcSlab with the predefined type shall be used.</p>
    /// </summary>

    public class IfcWall : IfcBuildingElement
    {
        
        /// <summary>
        /// IfcWall adds no attributes; its dump is only the supertype's, closed at the top level.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCWALL"; }

        // SELECT list for attributes

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        /// <summary>
        /// Only the outermost class opens the entity under its own type name, so a subtype exports
        /// with its own name.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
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
