/*
 * Extends an address with a postal address made of optional labels: internal location, a list of
 * address lines, postal box, town, region, postal code and country. ReadStep reads them in that
 * order after the inherited attributes. DoDebug prints them in the same order, with the address
 * lines as a nested list. Every attribute is optional, so any that is omitted leaves its field
 * unassigned.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPostalAddress : IfcAddress
{
    IfcLabel internalLocation;
    ListOf_IfcLabel_1_n addressLines;
    IfcLabel postalBox;
    IfcLabel town;
    IfcLabel region;
    IfcLabel postalCode;
    IfcLabel country;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(internalLocation, ref ds.firstAttrib);
        var fa = true;
        if (IfcEntity.DebugListOpen(AddressLines, ref ds.firstAttrib))
        {
            foreach (var e in AddressLines) IfcType.DebugType(e, ref fa);
            Console.Write(")");
        }

        IfcType.DebugType(postalBox, ref ds.firstAttrib);
        IfcType.DebugType(town, ref ds.firstAttrib);
        IfcType.DebugType(region, ref ds.firstAttrib);
        IfcType.DebugType(postalCode, ref ds.firstAttrib);
        IfcType.DebugType(country, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOSTALADDRESS";
    }

    public IfcLabel InternalLocation => internalLocation;

    public ListOf_IfcLabel_1_n AddressLines => addressLines;

    public IfcLabel PostalBox => postalBox;

    public IfcLabel Town => town;

    public IfcLabel Region => region;


    public IfcLabel PostalCode => postalCode;

    public IfcLabel Country => country;


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var sbuf))
            internalLocation = new IfcLabel(sbuf);
        // The address lines list is optional. When present, labels are read one at a time until
        // ReadAttrib sets fa at the closing parenthesis. The list itself then ends with a comma,
        // because later attributes always follow it.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            addressLines = new ListOf_IfcLabel_1_n();
            var fa = false;
            while (!fa)
            {
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref fa))
                    addressLines.Add(new IfcLabel(sbuf));
            }

            rs.reader.ReadListEnd(delim);
        }

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            postalBox = new IfcLabel(sbuf);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            town = new IfcLabel(sbuf);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            region = new IfcLabel(sbuf);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            postalCode = new IfcLabel(sbuf);
        // Country is the last attribute, so at nesting 0 the reader expects the entity's closing
        // parenthesis after it instead of a comma.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            country = new IfcLabel(sbuf);
    }
};
