using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Element type for geographic elements; unlike the element, its predefined type is required.
    /// </summary>
    public class IfcGeographicElementType : IfcElementType
    {
        /// <summary>Debug print for the members of IfcGeographicElementType.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeographicElementType is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOGRAPHICELEMENTTYPE";
        }

        private IfcGeographicElementTypeEnum predefinedType;
        /// <summary>Getter for attribute PredefinedType.</summary>
        public IfcGeographicElementTypeEnum PredefinedType { get => predefinedType; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // Required occurrence lets the reader report a missing value; an unparsable one leaves
            // the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attribString))
                Enum.TryParse(attribString, out predefinedType);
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
            // A default enum is skipped when the exporter ignores unset enums.
            if ((!ts.IgnoreEnumsNotSet() || predefinedType != default))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data and the entity end are written only by the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    // End of the schema specific implementations
    }
}
