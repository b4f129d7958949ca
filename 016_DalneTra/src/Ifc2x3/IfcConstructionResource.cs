/*
 * Base type for construction resources that adds an identifier, a group label, a consumption enum
 * and a reference to a base quantity. ReadStep and DoDebug chain to IfcResource with the nesting
 * counter raised. GetBaseQuantity resolves the quantity reference through the entity database on
 * request. TransferData writes nothing on its own and adds attributes only when a subclass calls
 * it with nesting raised.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstructionResource : IfcResource
  {
    private IfcIdentifier resourceIdentifier;
    private IfcLabel resourceGroup;
    private IfcResourceConsumptionEnum resourceConsumption;
    private IfcId baseQuantity;

    /// <summary>
    /// At nesting 0 this writes " ... " instead of a closing parenthesis.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcType.DebugType(this.resourceIdentifier, ref ds.firstAttrib);
      IfcType.DebugType(this.resourceGroup, ref ds.firstAttrib);
      IfcEntity.DebugEnum(this.resourceConsumption.ToString("G"), ref ds.firstAttrib);
      DebugIfcId(this.baseQuantity, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(" ... ");
    }

    public override string TypeString() => "IFCCONSTRUCTIONRESOURCE";

    public IfcIdentifier ResourceIdentifier => this.resourceIdentifier;

    public IfcLabel ResourceGroup => this.resourceGroup;

    public IfcResourceConsumptionEnum ResourceConsumption => this.resourceConsumption;

    public IfcId BaseQuantity => this.baseQuantity;

    /// <summary>
    /// This returns null when no quantity id was read or when the id resolves to something other
    /// than an IfcMeasureWithUnit.
    /// </summary>
    public IfcMeasureWithUnit GetBaseQuantity()
    {
      return this.baseQuantity != null ? this.ifcDB.GetEntity(this.baseQuantity.DbId) as IfcMeasureWithUnit : (IfcMeasureWithUnit) null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      string Attribute;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.resourceIdentifier = new IfcIdentifier(Attribute);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.resourceGroup = new IfcLabel(Attribute);
      // The consumption enum is optional. An unread value keeps the field's default, and text that
      // matches no member makes Enum.TryParse set the default.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, Delimiter, out Attribute))
        Enum.TryParse<IfcResourceConsumptionEnum>(Attribute, out this.resourceConsumption);
      // The base quantity reference is the last attribute. Only at nesting 0 may its delimiter be
      // the closing parenthesis.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, Delimiter, ref this.baseQuantity);
    }

    /// <summary>
    /// This returns at nesting 0 without opening a record. It therefore contributes attributes only
    /// inside a record opened by a subclass such as IfcConstructionMaterialResource.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
      IfcBase.TypeTransferData(ts, this.resourceIdentifier, nameof (ResourceIdentifier));
      IfcBase.TypeTransferData(ts, this.resourceGroup, nameof (ResourceGroup));
      // When the transfer ignores unset enums, NOTDEFINED is left out. Any other value, or a
      // transfer that keeps unset enums, adds the enum name.
      if (ts.IgnoreEnumsNotSet() && this.resourceConsumption == IfcResourceConsumptionEnum.NOTDEFINED)
        return;
      ts.AddEnum(nameof (ResourceConsumption), this.resourceConsumption.ToString("G"));
    }
  }
}
