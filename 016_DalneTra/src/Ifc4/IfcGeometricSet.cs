using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Set of geometric selects with at least one element.
    /// </summary>
    public class IfcGeometricSet : IfcGeometricRepresentationItem
    {
        /// <summary>Debug print for the members of IfcGeometricSet.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate first flag restarts separator handling for the items inside the list.
            bool isFirst = true;
            if (DebugListOpen(Elements, ref ds.firstAttrib))
            {
                foreach (IfcGeometricSetSelect item in Elements)
                    DebugSelect(item, ref isFirst);
                // Closes the parenthesis opened for the list.
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGeometricSet is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGEOMETRICSET";
        }

        private SetOf_IfcGeometricSetSelect_1_n elements;
        /// <summary>Getter for attribute Elements.</summary>
        public SetOf_IfcGeometricSetSelect_1_n Elements { get => elements; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Elements is the last attribute, so at the outermost level the list is followed by
            // the closing parenthesis.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                // The set is created only if the list begins; otherwise elements stays null.
                elements = new SetOf_IfcGeometricSetSelect_1_n();
                bool itsLast = false;
                while (!itsLast)
                {
                    RStepOccurrence occurrence = RStepOccurrence.Optional;
                    // Each item ends with a comma or the list's closing parenthesis; the reader
                    // sets itsLast at the closing one and an unreadable item is skipped.
                    if (ReadIfcIdOrNamedType(rs, occurrence, RStepDelimiter.KommaParen, out IfcBase attribBase, ref itsLast))
                        elements.Add(new IfcGeometricSetSelect(attribBase));
                }
                // The delimiter after the list is checked against the outer delimiter, not the
                // item delimiter.
                rs.reader.ReadListEnd(delim);
            }
        }

    // End of the schema specific implementations
    }
}
