using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Geotechnical model assembly with no attributes of its own.
    /// </summary>
    public class IfcGeomodel : IfcGeotechnicalAssembly
    {
        /// <summary>Debug print for the members of IfcGeomodel.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Closes the line that the abstract bases leave open.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeomodel is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMODEL";
        }


        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised so the base chain reads through to the end of the line.
            base.ReadStep(rs);
        }

        /// <summary>Transfer the data of this object to another representation (e.g. XML, HTML...).</summary>
        /// <param name="ts">Details for the transformation and the created output.</param>
        override public void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if the exporter declines it, nothing is
            // written.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The outermost call writes attached data and ends the entity after the inherited
            // attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    // End of the schema specific implementations
    }
}
