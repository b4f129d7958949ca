using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Abstract-level base for geometric items; it adds no attributes.
    /// </summary>
    public class IfcGeometricRepresentationItem : IfcRepresentationItem
    {
        /// <summary>Debug print for the members of IfcGeometricRepresentationItem.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Printed as " ... " rather than closing the line, because this type is not expected
            // as the outermost type.
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        /// <summary>This function is only needed because the type for IfcGeometricRepresentationItem is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMETRICREPRESENTATIONITEM";
        }


        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // Reads only base attributes and leaves nesting unchanged so the base decides the line
            // end.
            base.ReadStep(rs);
        }

    // End of the schema specific implementations
    }
}
