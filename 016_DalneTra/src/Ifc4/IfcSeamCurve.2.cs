/*
 * Adds no attributes to a surface curve: it only names its STEP type, passes reading to the base
 * and closes the debug line at top level.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSeamCurve: IfcSurfaceCurve 
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSEAMCURVE";
        }
   

        /// <summary>
        /// Nesting is not raised here, so the base reader sees the same level and ends the record
        /// itself.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
   }
}
