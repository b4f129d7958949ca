/*
 * Keeps the contact attributes of a telecom address on top of IfcAddress. Four of them are lists
 * and two are single values. ReadStep builds each list only when the record holds one, so an
 * absent list stays null rather than empty. DoDebug prints each present list in parentheses after
 * the base attributes. The usual nesting counter ensures that only the outermost level closes the
 * record or the printed line.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTelecomAddress
    /// </summary>
    public class IfcTelecomAddress : IfcAddress
    {
        /// <summary>
        /// Null means the list was absent in the record. Once created, it holds only the elements
        /// that ReadAttrib actually returned.
        /// </summary>
        private ListOf_IfcLabel_1_n telephoneNumbers;
        private ListOf_IfcLabel_1_n facsimileNumbers;
        private IfcLabel pagerNumber;
        private ListOf_IfcLabel_1_n electronicMailAddresses;
        private IfcURIReference wWWHomePageURL;
        private ListOf_IfcURIReference_1_n messagingIDs;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The local flag controls separators between elements inside one list. ds.firstAttrib
            // separately tracks the separators between attributes.
            Boolean first = true;
            // DebugListOpen decides from the list and firstAttrib whether anything is printed. The
            // elements are printed and closed only when it returns true.
            if (IfcEntity.DebugListOpen(telephoneNumbers, ref ds.firstAttrib))
            {
                foreach (IfcLabel value in telephoneNumbers) IfcType.DebugType(value, ref first);
                Console.Write(")");
            }

            // Reset before each list so that its first element is printed without a leading
            // separator.
            first = true;
            if (IfcEntity.DebugListOpen(facsimileNumbers, ref ds.firstAttrib))
            {
                foreach (IfcLabel value in facsimileNumbers) IfcType.DebugType(value, ref first);
                Console.Write(")");
            }

            IfcType.DebugType(pagerNumber, ref ds.firstAttrib);

            first = true;
            if (IfcEntity.DebugListOpen(electronicMailAddresses, ref ds.firstAttrib))
            {
                foreach (IfcLabel value in electronicMailAddresses) IfcType.DebugType(value, ref first);
                Console.Write(")");
            }

            IfcType.DebugType(wWWHomePageURL, ref ds.firstAttrib);

            first = true;
            if (IfcEntity.DebugListOpen(messagingIDs, ref ds.firstAttrib))
            {
                foreach (IfcURIReference value in messagingIDs) IfcType.DebugType(value, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTELECOMADDRESS";
        }
        public ListOf_IfcLabel_1_n TelephoneNumbers
        {
            get { return telephoneNumbers; }
        }
        public ListOf_IfcLabel_1_n FacsimileNumbers
        {
            get { return facsimileNumbers; }
        }
        public IfcLabel PagerNumber
        {
            get { return pagerNumber; }
        }
        public ListOf_IfcLabel_1_n ElectronicMailAddresses
        {
            get { return electronicMailAddresses; }
        }
        public IfcURIReference WWWHomePageURL
        {
            get { return wWWHomePageURL; }
        }
        public ListOf_IfcURIReference_1_n MessagingIDs
        {
            get { return messagingIDs; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            String value;

            // A list is read as a begin marker, then elements, then an end marker. Elements are
            // separated by comma or closing parenthesis, and the loop stops once ReadAttrib sets
            // last.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                telephoneNumbers = new ListOf_IfcLabel_1_n();
                Boolean last = false;
                while (!last)
                {
                    // A false return skips the element, so the list may end up shorter than the
                    // number of positions read.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref last))
                        telephoneNumbers.Add(new IfcLabel(value));
                }
                // The end is matched with the outer delimiter d, which consumes what separates
                // this list from the next attribute.
                rs.reader.ReadListEnd(d);
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                facsimileNumbers = new ListOf_IfcLabel_1_n();
                Boolean last = false;
                while (!last)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref last))
                        facsimileNumbers.Add(new IfcLabel(value));
                }
                rs.reader.ReadListEnd(d);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                pagerNumber = new IfcLabel(value);

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                electronicMailAddresses = new ListOf_IfcLabel_1_n();
                Boolean last = false;
                while (!last)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref last))
                        electronicMailAddresses.Add(new IfcLabel(value));
                }
                rs.reader.ReadListEnd(d);
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                wWWHomePageURL = new IfcURIReference(value);

            // messagingIDs is the last attribute. Only at nesting 0 does the end of its list also
            // end the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                messagingIDs = new ListOf_IfcURIReference_1_n();
                Boolean last = false;
                while (!last)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref last))
                        messagingIDs.Add(new IfcURIReference(value));
                }
                rs.reader.ReadListEnd(d);
            }

        }
    }
}
