/*
 * Holds a distribution chamber element type with a predefined type enumeration. ReadStep reads the
 * enumeration after the base attributes, and TransferData writes it after the base classes'
 * attributes, inside an entity that only the outermost call begins and ends. Unset values can be
 * left out of the transfer.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDistributionChamberElementType : IfcDistributionFlowElementType
  {
    #region IFC fields

    private IfcDistributionChamberElementTypeEnum predefinedType;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      DebugEnum(PredefinedType.ToString("G"), ref ds.firstAttrib);

      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDISTRIBUTIONCHAMBERELEMENTTYPE"; }
    #endregion

    #region Properties
    public IfcDistributionChamberElementTypeEnum PredefinedType {
      get { return predefinedType; }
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

      // When the text does not parse, Enum.TryParse sets predefinedType to the enum's default
      // value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string p))
      {
        Enum.TryParse<IfcDistributionChamberElementTypeEnum>(p, out predefinedType);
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

      // Nesting is restored before this class's own attribute is added, so the enumeration follows
      // all base class attributes.
      --ts.nesting;

      // The enumeration is written whenever unset enums are not being ignored. When they are
      // ignored, it is written only if the value is not NOTDEFINED.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDistributionChamberElementTypeEnum.NOTDEFINED)
      {
        ts.AddEnum("PredefinedType", PredefinedType.ToString("G"));
      }

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }
}
