/*
 * Extends IfcConstructionResource with an optional set of suppliers and an optional usage ratio.
 * ReadStep reads the base attributes with nesting raised, then the supplier set, then the ratio.
 * DoDebug prints them in that order. TransferData opens the record at nesting 0, lets the base add
 * its attributes, then adds UsageRatio.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Collections.Generic;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstructionMaterialResource : IfcConstructionResource
  {
    private SetOf_IfcActorSelect_1_n suppliers;
    private IfcRatioMeasure usageRatio;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      // A fresh flag for the supplier items, kept apart from ds.firstAttrib.
      bool first = true;
      if (IfcEntity.DebugListOpen((IEnumerable<IfcActorSelect>) this.Suppliers, ref ds.firstAttrib))
      {
        foreach (IfcActorSelect returnValue in (SetOf_IfcActorSelect_1_n) this.Suppliers)
          this.DebugSelect((IfcBase) returnValue, ref first);
        Console.Write(")");
      }
      IfcType.DebugType(this.usageRatio, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONSTRUCTIONMATERIALRESOURCE";

    public SetOf_IfcActorSelect_1_n Suppliers => this.suppliers;

    public IfcRatioMeasure UsageRatio => this.usageRatio;

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      string Attribute;
      // The supplier set is optional. If no opening parenthesis is read, suppliers stays null and
      // reading moves on to the ratio.
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, Delimiter))
      {
        this.suppliers = new SetOf_IfcActorSelect_1_n();
        bool Delimited = false;
        while (!Delimited)
        {
          IfcBase returnValue;
          // Each supplier may be an id or a named type, so it is wrapped as an IfcActorSelect. A
          // read that returns false adds nothing, and the loop ends when Delimited is set.
          if (this.ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out returnValue, ref Delimited))
            this.suppliers.Add(new IfcActorSelect(returnValue));
        }
        rs.reader.ReadListEnd(Delimiter);
      }
      // The ratio is the last attribute. At nesting 0 it may end with the closing parenthesis.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      if (!rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        return;
      this.usageRatio = new IfcRatioMeasure(Attribute);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // If EntityBegin refuses the outermost record, the method returns before any attribute is
      // written.
      if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        return;
      ++ts.nesting;
      base.TransferData(ts);
      --ts.nesting;
      // UsageRatio is written after the base attributes, under the property's name.
      IfcBase.TypeTransferData(ts, (IfcType) this.usageRatio, nameof (UsageRatio));
      if (ts.nesting != 0)
        return;
      this.TransferAttached(ts);
      ts.EntityEnd();
    }
  }
}
