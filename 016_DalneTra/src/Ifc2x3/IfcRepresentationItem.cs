/*
 * Serves as a base for representation items and adds no attributes. ReadStep reads nothing.
 * DoDebug prints the inherited output and ends with " ... " at nesting 0.
 */
using DalneTra.Core;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRepresentationItem : IfcEntity
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCREPRESENTATIONITEM";
        }
        //Constructor
        public IfcRepresentationItem() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
        }
    }
}
