/*
 * Adds no attributes of its own. ReadStep passes straight through to IfcRelAssignsToControl.
 * DoDebug prints the inherited attributes and closes the entity with ")" only when it is the
 * outermost call, at nesting 0.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelSchedulesCostItems : IfcRelAssignsToControl
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELSCHEDULESCOSTITEMS";
        }

        //Constructor
        public IfcRelSchedulesCostItems() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
