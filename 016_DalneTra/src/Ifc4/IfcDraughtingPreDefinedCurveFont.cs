/*
 * Adds no attributes to its predefined-curve-font base; it supplies the
 * IFCDRAUGHTINGPREDEFINEDCURVEFONT type name and closes the debug record when outermost.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{   public class IfcDraughtingPreDefinedCurveFont : IfcPreDefinedCurveFont
    {   public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  {return("IFCDRAUGHTINGPREDEFINEDCURVEFONT");}

        /// <summary>
        /// Nesting is not raised, so the base reads its last attribute as outermost and closes the
        /// record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {   base.ReadStep(rs);
        } // ReadStep()
    } // class IfcDraughtingPreDefinedCurveFont
} // namespace DalneTra.Ifc4
