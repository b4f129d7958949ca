/*
 * Reads and debug-prints a postal address after the base address attributes. It has an optional
 * internal location, an optional list of address lines, then optional labels for postal box, town,
 * region, postal code and country. An attribute that is absent leaves its field null, and
 * addressLines stays null when the list is absent.
 */
using System.Numerics;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPostalAddress : IfcAddress
    {
        private IfcLabel internalLocation; public IfcLabel InternalLocation { get { return internalLocation; } }
        private ListOf_IfcLabel_1_n addressLines; public ListOf_IfcLabel_1_n AddressLines { get { return addressLines; } }
        private IfcLabel postalBox; public IfcLabel PostalBox { get { return postalBox; } }
        private IfcLabel town; public IfcLabel Town { get { return town; } }
        private IfcLabel region; public IfcLabel Region { get { return region; } }
        private IfcLabel postalCode; public IfcLabel PostalCode { get { return postalCode; } }
        private IfcLabel country; public IfcLabel Country { get { return country; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(internalLocation, ref ds.firstAttrib);
            // The address lines use their own separator flag, so ds.firstAttrib is advanced only
            // once, for the whole list.
            bool first = true;
            // DebugListOpen is handed AddressLines even when it is null, which happens when the
            // list was absent.
            if (IfcEntity.DebugListOpen(AddressLines, ref ds.firstAttrib))
            {
                foreach (IfcLabel line in AddressLines)
                    IfcType.DebugType(line, ref first);
                System.Console.Write(")");
            }
            IfcType.DebugType(postalBox, ref ds.firstAttrib);
            IfcType.DebugType(town, ref ds.firstAttrib);
            IfcType.DebugType(region, ref ds.firstAttrib);
            IfcType.DebugType(postalCode, ref ds.firstAttrib);
            IfcType.DebugType(country, ref ds.firstAttrib);

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOSTALADDRESS"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            string valueAsString;
            // Every attribute before country is followed by another, so all of them use Komma.
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                internalLocation = new IfcLabel(valueAsString);

            // The list is created only when its start is read; an absent optional list leaves
            // addressLines null.
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, del))
            {
                addressLines = new ListOf_IfcLabel_1_n();
                bool more = false;
                // Lines are read until ReadAttrib sets more to true; each line is read with
                // KommaParen and added only when ReadAttrib returns true.
                while (!more)
                {
                    if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen,
                        out valueAsString, ref more))
                        addressLines.Add(new IfcLabel(valueAsString));
                }
                // The list is never last here, and del is still Komma at this point.
                rs.reader.ReadListEnd(del);
            }

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                postalBox = new IfcLabel(valueAsString);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                town = new IfcLabel(valueAsString);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                region = new IfcLabel(valueAsString);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                postalCode = new IfcLabel(valueAsString);
            // country is the last attribute, so only it takes KommaParen, and only when this class
            // is the outermost reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out valueAsString))
                country = new IfcLabel(valueAsString);
        }
    }
}
