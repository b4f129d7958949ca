using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPresentationStyleAssignment
    /// IfcPresentationStyleAssignment holds styles that define the specification how geometric representations shall be presented, for example, by applying line style, colours, filling patterns or for text literals applying font styles.
    ///
    /// Attribute definitions:
    /// styles : specifies the set of presented styles.
    /// </summary>
    public class IfcPresentationStyleAssignment : IfcEntity
    {
        // Private fields for properties

        private SetOf_IfcPresentationStyleSelect_1_n styles; // : SET [1:?] OF IfcPresentationStyleSelect;



        /// <summary>
        /// The style list is printed only when present; the trailing parenthesis closes what
        /// DebugListOpen opened.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool firstInstance = true;
            if (IfcEntity.DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcPresentationStyleSelect _ifcPresentationStyleSelect in Styles)
                    DebugSelect(_ifcPresentationStyleSelect, ref firstInstance);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONSTYLEASSIGNMENT";
        }

        // Public Properties

        public SetOf_IfcPresentationStyleSelect_1_n Styles { get { return styles; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            // The style list is the only attribute, so at nesting 0 its end is the record's
            // closing parenthesis.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Styles stays null unless a list begins, even though at least one entry is required.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                styles = new SetOf_IfcPresentationStyleSelect_1_n();

                bool done = false;
                // Entries may be references or named typed values; each is wrapped as a select
                // before being stored.
                while (!done)
                {
                    IfcBase _ifcBase;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out _ifcBase, ref done))
                        styles.Add(new IfcPresentationStyleSelect(_ifcBase));
                }

                rs.reader.ReadListEnd(delim);
            }
        }
    } // cls

} // ns
