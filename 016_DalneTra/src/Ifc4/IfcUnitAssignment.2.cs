/*
 * Represents a unit assignment holding one required set of units. Each set item is whatever the
 * reader returns for that position, wrapped as an IfcUnit. ReadStep reads the set directly without
 * calling a base reader or changing nesting. DoDebug prints the items after the base output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcUnitAssignment : IfcEntity
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private SetOf_IfcUnit_1_n units;  // Definition from IfcUnitAssignment
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised so the base dump does not write the closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first = true;
            if (DebugListOpen(Units, ref ds.firstAttrib))
            {
                // Each unit is printed through DebugSelect, with first separating the items.
                foreach (IfcUnit val in Units)
                {
                    DebugSelect(val, ref first);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCUNITASSIGNMENT";
        }

        #region Attribute properties (getter only)
        public SetOf_IfcUnit_1_n Units { get { return units; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            // No base attributes are read here, so the set is the first and only attribute.
            RStepDelimiter delim = RStepDelimiter.Komma;

            // Because the set is also the last attribute, the delimiter depends on nesting before
            // the list is even opened.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Required list; the field is never assigned when ReadListBegin returns false.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                units = new SetOf_IfcUnit_1_n();
                IfcBase choiceValue;
                bool last = false;
                while (!last) // Read list items until list end is reached
                {
                    // Items are read with KommaParen, since each is followed by a comma or the
                    // closing parenthesis. A position that yields nothing is skipped, and last
                    // stops the loop at the list end.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out choiceValue, ref last))
                    {
                        units.Add(new IfcUnit(choiceValue));
                    }
                }
                // Closing the list with delim also ends the record when this class is outermost.
                rs.reader.ReadListEnd(delim);
            }

        }
        #endregion
        #endregion
    }
}
