/*
 * Models a postal address. After the base address attributes it reads an internal location, a list
 * of address lines, a postal box, town, region, postal code and country, all optional and in that
 * order. Each label is built from the raw attribute text, and a missing value leaves its field
 * unchanged. Country is the last attribute, so it alone may end at the closing parenthesis.
 * DoDebug prints the fields in the same order, with the address lines inside their own
 * parentheses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPostalAddress: IfcAddress
    {
        private IfcLabel internalLocation;
        private ListOf_IfcLabel_1_n addressLines;
        private IfcLabel postalBox;
        private IfcLabel town;
        private IfcLabel region;
        private IfcLabel postalCode;
        private IfcLabel country;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(internalLocation, ref ds.firstAttrib);
            // first tracks separators within the address lines, separately from ds.firstAttrib,
            // which tracks separators between attributes.
            bool first = true;
            if (DebugListOpen(AddressLines, ref ds.firstAttrib))
            {
                foreach (IfcLabel oneValue in AddressLines)
                    IfcType.DebugType(oneValue, ref first);
                Console.Write(")");
            }
            IfcType.DebugType(postalBox, ref ds.firstAttrib);
            IfcType.DebugType(town, ref ds.firstAttrib);
            IfcType.DebugType(region, ref ds.firstAttrib);
            IfcType.DebugType(postalCode, ref ds.firstAttrib);
            IfcType.DebugType(country, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOSTALADDRESS";
        }

        public IfcLabel InternalLocation
        {
            get { return internalLocation; }
        }

        public ListOf_IfcLabel_1_n AddressLines
        {
            get { return addressLines; }
        }

        public IfcLabel PostalBox
        {
            get { return postalBox; }
        }

        public IfcLabel Town
        {
            get { return town; }
        }

        public IfcLabel Region
        {
            get { return region; }
        }

        public IfcLabel PostalCode
        {
            get { return postalCode; }
        }

        public IfcLabel Country
        {
            get { return country; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                internalLocation = new IfcLabel(s);
            // The address-line list is optional; when it is absent, addressLines keeps its
            // previous value and the loop is skipped.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                addressLines = new ListOf_IfcLabel_1_n();
                bool nolist = false;
                while (!nolist)
                {
                    // Each line ends at a comma or at the list's closing parenthesis. Reading
                    // stops once ReadAttrib sets nolist, and only lines it reports as read are
                    // added.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s,
                        ref nolist))
                        addressLines.Add(new IfcLabel(s));
                }

                // More attributes follow the list, so it always ends with the plain comma
                // delimiter.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                postalBox = new IfcLabel(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                town = new IfcLabel(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                region = new IfcLabel(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                postalCode = new IfcLabel(s);

            // Only country may close the record. At nesting above 0 a subclass's attributes
            // follow, so it ends at a comma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                country = new IfcLabel(s);
        }
        #endregion
    }
}
