using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>IfcWallStandardCase is a standard case wall and can be applied if a wall fulfills all of the following rules:</p>
    /// <p>The wall has a regular rectangular horizontal cross section.
    /// The setting out axis of the wall coincides with one of the two axis of the horizontal wall cross section.
    /// Both wall edges are parallel to the Axis line of the wall.
    /// The body representation is given by an extruded area solid with an IfcRectangleProfileDef.
    /// The profile’s centreline passes through the origin of the object local coordinate system OCS.
    /// The wall is perpendicular to the floor (i.e. the base plate), which is located on XY-Plane of OCS.</p>
    /// </summary>

    public class IfcWallStandardCase : IfcWall
    {
        
        /// <summary>
        /// No own attributes; the parenthesis is closed only at nesting zero.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCWALLSTANDARDCASE"; }

        // SELECT list for attributes

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        /// <summary>
        /// At the top level this exports under IFCWALLSTANDARDCASE; the IfcWall call adds
        /// attributes only.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
		        return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Attached data is written once, before the entity is closed.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
