using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Intermediate geotechnical element with no attributes of its own.
    /// </summary>
    public class IfcGeotechnicalElement : IfcElement
    {
        /// <summary>Debug print for the members of IfcGeotechnicalElement.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Printed as " ... " since this type is not expected as the outermost one.
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }

        /// <summary>This function is only needed because the type for IfcGeotechnicalElement is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOTECHNICALELEMENT";
        }


        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>Transfer the data of this object to another representation (e.g. XML, HTML...).</summary>
        /// <param name="ts">Details for the transformation and the created output.</param>
        override public void TransferData(IfcTransfer ts)
        {
            // Called at nesting zero, nothing is exported; only a subclass that has opened the
            // entity gets the inherited attributes.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
        }
    // End of the schema specific implementations
    }
}
