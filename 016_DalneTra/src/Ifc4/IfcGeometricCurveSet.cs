using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Geometric set with no attributes of its own; reading and debug printing come from the base
    /// set.
    /// </summary>
    public class IfcGeometricCurveSet : IfcGeometricSet
    {
        /// <summary>Debug print for the members of IfcGeometricCurveSet.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Closes the line opened by the base debug print when this is the outermost type.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeometricCurveSet is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMETRICCURVESET";
        }


        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // No own attributes, so nesting is left as is and the base set ends the line itself.
            base.ReadStep(rs);
        }

    // End of the schema specific implementations
    }
}
