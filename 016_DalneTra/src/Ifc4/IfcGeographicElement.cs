using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Geographic element that adds an optional predefined type to the element attributes.
    /// </summary>
    public class IfcGeographicElement : IfcElement
    {
        /// <summary>Debug print for the members of IfcGeographicElement.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The enum is printed even when it was never read, showing its default value.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeographicElement is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOGRAPHICELEMENT";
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
            // PredefinedType is the last attribute here, so at the outermost level it is followed
            // by the closing parenthesis.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // If parsing fails or the attribute is omitted, predefinedType keeps its default
            // value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string attribString))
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
            // An enum still at its default is skipped when the exporter asks to ignore unset
            // enums.
            if ((!ts.IgnoreEnumsNotSet() || predefinedType != default))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data and the entity end are written once, by the outermost call, after
                // all inherited attributes.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    // End of the schema specific implementations
    }
}
