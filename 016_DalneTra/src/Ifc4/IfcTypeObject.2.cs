/*
 * Represents a type object that adds an optional applicable-occurrence identifier and an optional
 * set of property-set references to the base object definition. ReadStep reads the inherited
 * attributes first with nesting raised, then the identifier, then the list. The list is the final
 * attribute, so its closing delimiter depends on whether this class is outermost. DoDebug prints
 * both attributes. TransferData adds ApplicableOccurrence inside the entity frame that only the
 * outermost call opens and closes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTypeObject : IfcObjectDefinition
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcIdentifier applicableOccurrence;  // Definition from IfcTypeObject
        /// <summary>
        /// Holds ids of property-set definitions in file order, not the entities themselves. It is
        /// never assigned when the list is absent.
        /// </summary>
        private SetOf_IfcPropertySetDefinition_1_n hasPropertySets;  // Definition from IfcTypeObject
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting is raised so the base debug output does not end the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(applicableOccurrence, ref ds.firstAttrib);

            bool first = true;
            // Here first separates ids inside the list, while ds.firstAttrib separates this list
            // from the previous attribute.
            if (DebugListOpen(HasPropertySets, ref ds.firstAttrib))
            {
                foreach (IfcId val in HasPropertySets)
                {
                    DebugIfcId(val, ref first);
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
            return "IFCTYPEOBJECT";
        }

        #region Attribute properties (getter only)
        public IfcIdentifier ApplicableOccurrence { get { return applicableOccurrence; } }
        public SetOf_IfcPropertySetDefinition_1_n HasPropertySets { get { return hasPropertySets; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // Optional: a missing value leaves applicableOccurrence unassigned.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string step4List))
            {
                applicableOccurrence = new IfcIdentifier(step4List);
            }

            // The property-set list is the last attribute, so the delimiter switches before the
            // list is opened rather than before the identifier.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // The same delim is used to open and to close the list, so at nesting 0 the list end
            // also ends the entity's attributes.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                hasPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
                bool last = false;
                IfcId val;
                while (!last) // Read list items until list end is reached
                {
                    // Items are read with KommaParen, since each id is followed by a comma or by
                    // the list's closing parenthesis. Items that yield no id are not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref last))
                    {
                        hasPropertySets.Add(val);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }

        }

        public override void TransferData(IfcTransfer ts)
        {
            // Returns without adding anything when the outermost EntityBegin fails.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Passes ApplicableOccurrence to the transfer through TypeTransferData, under that
            // name.
            TypeTransferData(ts, applicableOccurrence, "ApplicableOccurrence");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                // Ends the entity only at nesting 0, after attached data has been added.
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
