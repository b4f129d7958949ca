/*
 * Reads a required list of style selections from a STEP record and prints them in the debug dump.
 * ReadStep does not call the base, so this list is the only attribute the class reads. Each
 * element may be either a reference or a typed value, and each is wrapped in
 * IfcPresentationStyleSelect.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcPresentationStyleAssignment : IfcEntity
    {
        #region FIELDS

        SetOf_IfcPresentationStyleSelect_1_n styles;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            Boolean firstListNode = true;
            // Elements are printed only when DebugListOpen returns true, and the list is then
            // closed with one parenthesis. DebugSelect prints each wrapped element, using its own
            // first-element flag.
            if (DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcPresentationStyleSelect node in Styles)
                {
                    DebugSelect(node, ref firstListNode);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRESENTATIONSTYLEASSIGNMENT"; }
        #endregion

        #region ATTRIBUTES

        public SetOf_IfcPresentationStyleSelect_1_n Styles { get { return styles; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            // If no list opening is read, styles is never created and Styles stays null. The loop
            // ends only when ReadIfcIdOrNamedType sets theEnd, and any element it does not return
            // is skipped rather than added.
            if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, deli))
            {
                styles = new SetOf_IfcPresentationStyleSelect_1_n();
                IfcBase anyType;
                Boolean theEnd = false;
                while (!theEnd)
                {
                    if (ReadIfcIdOrNamedType(rs, DalneTra.Step.RStepOccurrence.Optional, RStepDelimiter.KommaParen, out anyType, ref theEnd))
                        styles.Add(new IfcPresentationStyleSelect(anyType));
                }
                rs.reader.ReadListEnd(deli);
            }
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
