/*
 * Holds a distribution control element with an optional control element identifier. ReadStep reads
 * it after the base element's attributes, and TransferData adds it after the base classes'
 * attributes, inside an entity that is begun and ended only at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDistributionControlElement : IfcDistributionElement
  {
    #region IFC fields

    private IfcIdentifier controlElementId;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      IfcType.DebugType(controlElementId, ref ds.firstAttrib);

      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDISTRIBUTIONCONTROLELEMENT"; }
    #endregion

    #region Properties
    public IfcIdentifier ControlElementId {
      get { return controlElementId; }
    }
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;

      RStepDelimiter delimiter = RStepDelimiter.Komma;

      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      // The identifier is optional, so controlElementId stays null when no value is read. At the
      // top level, its delimiter also takes the record's closing parenthesis.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string c))
      {
        controlElementId = new IfcIdentifier(c);
      }
    }
    #endregion

    #region TransferData
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) // Need to export own open object only if it has never been written as own
          return;
      }
      ++ts.nesting;

      base.TransferData(ts);

      --ts.nesting;

      // Called after nesting is restored, so the identifier comes after every base class attribute
      // in the transferred entity.
      TypeTransferData(ts, controlElementId, "ControlElementId");

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }
}
