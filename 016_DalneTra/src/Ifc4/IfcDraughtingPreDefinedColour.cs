/*
 * Adds no attributes to its predefined-colour base; it supplies the IFCDRAUGHTINGPREDEFINEDCOLOUR
 * type name and closes the debug record when outermost.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcDraughtingPreDefinedColour : IfcPreDefinedColour
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  {return("IFCDRAUGHTINGPREDEFINEDCOLOUR");}

        /// <summary>
        /// Nesting is not raised, so the base reads the last attribute as the outermost level and
        /// closes the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {   base.ReadStep(rs);
        } // ReadStep()
    } // class IfcDraughtingPreDefinedColour
} // namespace DalneTra.Ifc4
