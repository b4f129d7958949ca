/*
 * Reads and prints the contact numbers and addresses of an address entity. These are three
 * optional lists of labels and two optional single labels, in record order after the base
 * attributes. ReadStep builds each list only when its opening is found, and DoDebug prints each
 * list in its own parentheses between the plain values.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTelecomAddress : IfcAddress {
    private ListOf_IfcLabel_1_n telephoneNumbers;
    private ListOf_IfcLabel_1_n facsimileNumbers;
    private IfcLabel pagerNumber;
    private ListOf_IfcLabel_1_n electronicMailAddresses;
    private IfcLabel wWWHomePageURL;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // tfa is reset before every list so the first element of each list is treated as first,
      // independent of ds.firstAttrib, which spans the whole record.
      bool tfa = true;
      // Elements are printed and the closing parenthesis is written only when DebugListOpen
      // returns true.
      if (DebugListOpen(TelephoneNumbers, ref ds.firstAttrib)) {
        foreach (IfcLabel idAgg in TelephoneNumbers) {
          Core.IfcType.DebugType(idAgg, ref tfa);
        }
        System.Console.Write(")");
      }
      tfa = true;
      if (DebugListOpen(FacsimileNumbers, ref ds.firstAttrib)) {
        foreach (IfcLabel idAgg in FacsimileNumbers) {
          Core.IfcType.DebugType(idAgg, ref tfa);
        }
        System.Console.Write(")");
      }
      Core.IfcType.DebugType(pagerNumber, ref ds.firstAttrib);
      tfa = true;
      if (DebugListOpen(ElectronicMailAddresses, ref ds.firstAttrib)) {
        foreach (IfcLabel idAgg in ElectronicMailAddresses) {
          Core.IfcType.DebugType(idAgg, ref tfa);
        }
        System.Console.Write(")");
      }
      Core.IfcType.DebugType(wWWHomePageURL, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTELECOMADDRESS";
    }

    public ListOf_IfcLabel_1_n TelephoneNumbers { get { return telephoneNumbers; } }
    public ListOf_IfcLabel_1_n FacsimileNumbers { get { return facsimileNumbers; } }
    public IfcLabel PagerNumber { get { return pagerNumber; } }
    public ListOf_IfcLabel_1_n ElectronicMailAddresses { get { return electronicMailAddresses; } }
    public IfcLabel WWWHomePageURL { get { return wWWHomePageURL; } }

    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      // The list is created only if ReadListBegin finds one; otherwise telephoneNumbers stays
      // unassigned.
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delim)) {
        telephoneNumbers = new ListOf_IfcLabel_1_n();
        bool aggEnd = false;
        while (!aggEnd) {
          // Elements use KommaParen because each one is followed by a comma or by the list's ')'.
          // The reader sets aggEnd after the last element, and elements for which it returns false
          // are not added.
          if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out str, ref aggEnd)) {
            telephoneNumbers.Add(new IfcLabel(str));
          }
        }
        // ReadListEnd consumes what follows the list using the record-level delimiter, which is a
        // comma here.
        rs.reader.ReadListEnd(delim);
      }
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delim)) {
        facsimileNumbers = new ListOf_IfcLabel_1_n();
        bool aggEnd = false;
        while (!aggEnd) {
          if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out str, ref aggEnd)) {
            facsimileNumbers.Add(new IfcLabel(str));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        pagerNumber = new IfcLabel(str);
      }
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delim)) {
        electronicMailAddresses = new ListOf_IfcLabel_1_n();
        bool aggEnd = false;
        while (!aggEnd) {
          if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out str, ref aggEnd)) {
            electronicMailAddresses.Add(new IfcLabel(str));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      // wWWHomePageURL is the final attribute, so only it can take the record-closing delimiter,
      // and only at nesting 0.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out str)) {
        wWWHomePageURL = new IfcLabel(str);
      }
    }
  }
}
