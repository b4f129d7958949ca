/*
 * Reads and debug-prints telecom contact data for an address: three optional label lists
 * (telephone, facsimile, e-mail) and two optional single labels (pager, web page). After the
 * IfcAddress attributes, each list is read element by element into a list object that is created
 * only if the list is present. A null list therefore means the attribute was absent, not that it
 * was empty. DoDebug prints everything in record order, with one separator flag for attributes and
 * another, reset for each list, for list elements.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcTelecomAddress : IfcAddress
  {
    private ListOf_IfcLabel_1_n telephoneNumbers = null;
    private ListOf_IfcLabel_1_n facsimileNumbers = null;
    private IfcLabel pagerNumber;
    private ListOf_IfcLabel_1_n electronicMailAddresses = null;
    private IfcLabel wWWHomePageURL;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool infirst = true;
      if (DebugListOpen(TelephoneNumbers, ref ds.firstAttrib)) {
        foreach(IfcLabel id in TelephoneNumbers)  {
          DebugType(id, ref infirst);
        }
        Console.Write(")");
      }
      // infirst is reset before each list so that list's first element gets no leading separator;
      // left false from the previous list, the first element would be printed with one.
      infirst = true;
      if (DebugListOpen(FacsimileNumbers, ref ds.firstAttrib)) {
        foreach(IfcLabel id in FacsimileNumbers)  {
          DebugType(id, ref infirst);
        }
        Console.Write(")");
      }
      DebugType(pagerNumber, ref ds.firstAttrib);
      infirst = true;
      if (DebugListOpen(ElectronicMailAddresses, ref ds.firstAttrib)) {
        foreach(IfcLabel id in ElectronicMailAddresses)  {
          DebugType(id, ref infirst);
        }
        Console.Write(")");
      }
      DebugType(wWWHomePageURL, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTELECOMADDRESS";
    }


    public ListOf_IfcLabel_1_n TelephoneNumbers  { get { return telephoneNumbers; } }

    public ListOf_IfcLabel_1_n FacsimileNumbers  { get { return facsimileNumbers; } }

    public IfcLabel PagerNumber  { get { return pagerNumber; } }

    public ListOf_IfcLabel_1_n ElectronicMailAddresses  { get { return electronicMailAddresses; } }

    public IfcLabel WWWHomePageURL  { get { return wWWHomePageURL; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      // The three lists and pagerNumber end with a comma at every level; only wWWHomePageURL, the
      // last attribute, may close the entity.
      if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Optional, delimiter)) {
        telephoneNumbers = new ListOf_IfcLabel_1_n();
        bool listEnds = false;
        while(!listEnds) {
          // Each element is a plain string wrapped as a label and may be followed by a comma or
          // the list's closing parenthesis; listEnds stops the loop at that parenthesis.
          if (rs.reader.ReadAttrib(DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out string sbuf, ref listEnds)) {
            telephoneNumbers.Add(new IfcLabel(sbuf));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Optional, delimiter)) {
        facsimileNumbers = new ListOf_IfcLabel_1_n();
        bool listEnds = false;
        while(!listEnds) {
          if (rs.reader.ReadAttrib(DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out string sbuf, ref listEnds)) {
            facsimileNumbers.Add(new IfcLabel(sbuf));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      // stmp is declared here and reused below for the web page label.
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out string stmp)) {
        pagerNumber=new IfcLabel(stmp);
      }
      if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Optional, delimiter)) {
        electronicMailAddresses = new ListOf_IfcLabel_1_n();
        bool listEnds = false;
        while(!listEnds) {
          if (rs.reader.ReadAttrib(DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out string sbuf, ref listEnds)) {
            electronicMailAddresses.Add(new IfcLabel(sbuf));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      // At nesting 0 the entity's closing parenthesis follows the web page label; from a subclass
      // a comma follows and its reads continue.
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, delimiter, out stmp)) {
        wWWHomePageURL=new IfcLabel(stmp);
      }
    }

  }
}
