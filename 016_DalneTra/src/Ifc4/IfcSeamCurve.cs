/*
 * Represents a seam curve, which adds no attributes to its surface-curve base, so debugging and
 * reading only delegate to the base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSeamCurve: IfcSurfaceCurve
    {


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	}


        public override string TypeString()
        {
            return "IFCSEAMCURVE";
        }


        public override void ReadStep(IfcReadStruct rs)
        {
	        // Nesting is not raised here, so any nesting == 0 check inside the base sees the same
	        // level as this call.
	        base.ReadStep(rs);
        }
    }

    

}
