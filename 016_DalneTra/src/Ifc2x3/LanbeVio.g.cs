using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

public class IfcHumidifierType : IfcEnergyConversionDeviceType
{
  private IfcHumidifierTypeEnum predefinedType;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCHUMIDIFIERTYPE";

  public IfcHumidifierTypeEnum PredefinedType => predefinedType;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string @enum)) Enum.TryParse(@enum, out predefinedType);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;
    if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
    if (ts.nesting == 0)
    {
      TransferAttached(ts);
      ts.EntityEnd();
    }
  }

  public IfcHumidifierType() { }
}

public class IfcHygroscopicMaterialProperties : IfcMaterialProperties
{
  private IfcPositiveRatioMeasure? upperVaporResistanceFactor;
  private IfcPositiveRatioMeasure? lowerVaporResistanceFactor;
  private IfcIsothermalMoistureCapacityMeasure? isothermalMoistureCapacity;
  private IfcVaporPermeabilityMeasure? vaporPermeability;
  private IfcMoistureDiffusivityMeasure? moistureDiffusivity;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(upperVaporResistanceFactor, ref ds.firstAttrib);
    IfcType.DebugType(lowerVaporResistanceFactor, ref ds.firstAttrib);
    IfcType.DebugType(isothermalMoistureCapacity, ref ds.firstAttrib);
    IfcType.DebugType(vaporPermeability, ref ds.firstAttrib);
    IfcType.DebugType(moistureDiffusivity, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCHYGROSCOPICMATERIALPROPERTIES";

  public IfcPositiveRatioMeasure? UpperVaporResistanceFactor => upperVaporResistanceFactor;
  public IfcPositiveRatioMeasure? LowerVaporResistanceFactor => lowerVaporResistanceFactor;
  public IfcIsothermalMoistureCapacityMeasure? IsothermalMoistureCapacity => isothermalMoistureCapacity;
  public IfcVaporPermeabilityMeasure? VaporPermeability => vaporPermeability;
  public IfcMoistureDiffusivityMeasure? MoistureDiffusivity => moistureDiffusivity;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string value)) upperVaporResistanceFactor = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) lowerVaporResistanceFactor = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) isothermalMoistureCapacity = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) vaporPermeability = new(value);
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) moistureDiffusivity = new(value);
  }

}

public class IfcIShapeProfileDef : IfcParameterizedProfileDef
{
  private IfcPositiveLengthMeasure overallWidth;
  private IfcPositiveLengthMeasure overallDepth;
  private IfcPositiveLengthMeasure webThickness;
  private IfcPositiveLengthMeasure flangeThickness;
  private IfcPositiveLengthMeasure? filletRadius;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(overallWidth, ref ds.firstAttrib);
    IfcType.DebugType(overallDepth, ref ds.firstAttrib);
    IfcType.DebugType(webThickness, ref ds.firstAttrib);
    IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
    IfcType.DebugType(filletRadius, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCISHAPEPROFILEDEF";

  public IfcPositiveLengthMeasure OverallWidth => overallWidth;
  public IfcPositiveLengthMeasure OverallDepth => overallDepth;
  public IfcPositiveLengthMeasure WebThickness => webThickness;
  public IfcPositiveLengthMeasure FlangeThickness => flangeThickness;
  public IfcPositiveLengthMeasure? FilletRadius => filletRadius;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string value)) overallWidth = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out value)) overallDepth = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out value)) webThickness = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out value)) flangeThickness = new(value);
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) filletRadius = new(value);
  }

}

public class IfcImageTexture : IfcSurfaceTexture
{
  private IfcIdentifier? urlReference;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(urlReference, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCIMAGETEXTURE";

  public IfcIdentifier? UrlReference => urlReference;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string attr)) urlReference = new(attr);
  }

}
public class IfcInventory : IfcGroup
{
  private IfcInventoryTypeEnum inventoryType;
  IfcActorSelect jurisdiction = null;
  private SetOf_IfcPerson_1_n responsiblePersons = null;
  private IfcId lastUpdateDate = null;
  private IfcId? currentValue = null;
  private IfcId? originalValue = null;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugEnum(inventoryType.ToString("G"), ref ds.firstAttrib);
    DebugSelect(jurisdiction, ref ds.firstAttrib);
    var first = true;
    if (DebugListOpen(ResponsiblePersons, ref ds.firstAttrib))
    {
      foreach (var LIST in ResponsiblePersons) DebugIfcId(LIST, ref first);
      Console.Write(")");
    }
    DebugIfcId(lastUpdateDate, ref ds.firstAttrib);
    DebugIfcId(currentValue, ref ds.firstAttrib);
    DebugIfcId(originalValue, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCINVENTORY";

  // Attributes:
  public IfcInventoryTypeEnum InventoryType => inventoryType;
  public IfcActorSelect Jurisdiction => jurisdiction;
  public SetOf_IfcPerson_1_n ResponsiblePersons => responsiblePersons;
  public IfcId? LastUpdateDate => lastUpdateDate;
  public IfcCalendarDate? GetLastUpdateDate() => lastUpdateDate != null ? ifcDB.GetEntity(lastUpdateDate.DbId) as IfcCalendarDate : null;
  public IfcId? CurrentValue => currentValue;
  public IfcCostValue? GetCurrentValue() => currentValue != null ? ifcDB.GetEntity(currentValue.DbId) as IfcCostValue : null;
  public IfcId? OriginalValue => originalValue;
  public IfcCostValue? GetOriginalValue() => originalValue != null ? ifcDB.GetEntity(originalValue.DbId) as IfcCostValue : null;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string @enum)) Enum.TryParse(@enum, out inventoryType);
    if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out IfcBase @base)) jurisdiction = new(@base);
    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
    {
      responsiblePersons = new();
      var atEnd = false;
      while (!atEnd) if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcid, ref atEnd)) responsiblePersons.Add(ifcid);
      rs.reader.ReadListEnd(del);
    }
    ReadNextIfcId(rs, RStepOccurrence.Required, del, ref lastUpdateDate);
    ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref currentValue);
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref originalValue);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;
    if (!ts.IgnoreEnumsNotSet() || inventoryType != 0) ts.AddEnum("InventoryType", inventoryType.ToString("G"));
    SelectTransferData(ts, jurisdiction, "Jurisdiction");
    if (ts.nesting == 0)
    {
      TransferAttached(ts);
      ts.EntityEnd();
    }
  }

  public IfcInventory()
  {
  }
}

public class IfcIrregularTimeSeries : IfcTimeSeries
{
  private ListOf_IfcIrregularTimeSeriesValue_1_n values;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    var first = true;
    if (DebugListOpen(Values, ref ds.firstAttrib))
    {
      foreach (var LIST in Values) DebugIfcId(LIST, ref first);
      Console.Write(")");
    }
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCIRREGULARTIMESERIES";

  public ListOf_IfcIrregularTimeSeriesValue_1_n Values => values;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
    {
      values = new();
      var atEnd = false;
      while (!atEnd) if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcid, ref atEnd)) values.Add(ifcid);
      rs.reader.ReadListEnd(del);
    }
  }

  public IfcIrregularTimeSeries()
  {
  }
}

public class IfcIrregularTimeSeriesValue : IfcEntity
{
  private IfcDateTimeSelect timeStamp;
  private ListOf_IfcValue_1_n listValues;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugSelect(timeStamp, ref ds.firstAttrib);
    var first = true;
    if (DebugListOpen(ListValues, ref ds.firstAttrib))
    {
      foreach (var LIST in ListValues) DebugSelect(LIST, ref first);
      Console.Write(")");
    }
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCIRREGULARTIMESERIESVALUE";

  public IfcDateTimeSelect TimeStamp => timeStamp;
  public ListOf_IfcValue_1_n ListValues => listValues;

  public override void ReadStep(IfcReadStruct rs)
  {
    var del = RStepDelimiter.Komma;
    if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out IfcBase @base)) timeStamp = new(@base);
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
    {
      listValues = new();
      var atEnd = false;
      while (!atEnd) if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out @base, ref atEnd)) listValues.Add(new(@base));
      rs.reader.ReadListEnd(del);
    }
  }

  public IfcIrregularTimeSeriesValue()
  {
  }
}

public class IfcJunctionBoxType : IfcFlowFittingType
{
  private IfcJunctionBoxTypeEnum predefinedType;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCJUNCTIONBOXTYPE";

  public IfcJunctionBoxTypeEnum PredefinedType => predefinedType;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string @enum)) Enum.TryParse(@enum, out predefinedType);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;
    if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
    if (ts.nesting == 0)
    {
      TransferAttached(ts);
      ts.EntityEnd();
    }
  }

  public IfcJunctionBoxType() { }
}

public class IfcLShapeProfileDef : IfcParameterizedProfileDef
{
  private IfcPositiveLengthMeasure depth;
  private IfcPositiveLengthMeasure? width;
  private IfcPositiveLengthMeasure thickness;
  private IfcPositiveLengthMeasure? filletRadius;
  private IfcPositiveLengthMeasure? edgeRadius;
  private IfcPlaneAngleMeasure? legSlope;
  private IfcPositiveLengthMeasure? centreOfGravityInX;
  private IfcPositiveLengthMeasure? centreOfGravityInY;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(depth, ref ds.firstAttrib);
    IfcType.DebugType(width, ref ds.firstAttrib);
    IfcType.DebugType(thickness, ref ds.firstAttrib);
    IfcType.DebugType(filletRadius, ref ds.firstAttrib);
    IfcType.DebugType(edgeRadius, ref ds.firstAttrib);
    IfcType.DebugType(legSlope, ref ds.firstAttrib);
    IfcType.DebugType(centreOfGravityInX, ref ds.firstAttrib);
    IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCLSHAPEPROFILEDEF";

  public IfcPositiveLengthMeasure Depth => depth;
  public IfcPositiveLengthMeasure? Width => width;
  public IfcPositiveLengthMeasure Thickness => thickness;
  public IfcPositiveLengthMeasure? FilletRadius => filletRadius;
  public IfcPositiveLengthMeasure? EdgeRadius => edgeRadius;
  public IfcPlaneAngleMeasure? LegSlope => legSlope;
  public IfcPositiveLengthMeasure? CentreOfGravityInX => centreOfGravityInX;
  public IfcPositiveLengthMeasure? CentreOfGravityInY => centreOfGravityInY;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string value)) depth = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) width = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out value)) thickness = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) filletRadius = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) edgeRadius = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) legSlope = new(value);
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) centreOfGravityInX = new(value);
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out value)) centreOfGravityInY = new(value);
  }
}

public class IfcLaborResource : IfcConstructionResource
{
  private IfcText? skillSet;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(skillSet, ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCLABORRESOURCE";

  public IfcText? SkillSet => skillSet;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string value)) skillSet = new(value);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;
    TypeTransferData(ts, skillSet, "SkillSet");
    if (ts.nesting == 0)
    {
      TransferAttached(ts);
      ts.EntityEnd();
    }
  }
}

public class IfcLampType : IfcFlowTerminalType
{
  private IfcLampTypeEnum predefinedType;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
    if (ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCLAMPTYPE";

  public IfcLampTypeEnum PredefinedType => predefinedType;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;
    var del = RStepDelimiter.Komma;
    if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
    if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string @enum)) Enum.TryParse(@enum, out predefinedType);
  }

  public override void TransferData(IfcTransfer ts)
  {
    if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;
    if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
    if (ts.nesting == 0)
    {
      TransferAttached(ts);
      ts.EntityEnd();
    }
  }

  public IfcLampType() { }
}
