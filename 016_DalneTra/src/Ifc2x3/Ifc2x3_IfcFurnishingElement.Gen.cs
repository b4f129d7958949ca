/*
 * Six entity classes: furnishing element and its type, furniture standard, furniture type, gas
 * terminal type and general material properties. All six follow one nesting protocol. ReadStep
 * raises the reader nesting around the base call whenever it reads attributes of its own, so the
 * base uses comma delimiters and the last new attribute takes the closing delimiter at the top
 * level. DoDebug and TransferData raise a counter around the base call so only the outermost call
 * closes the output. Furniture type and gas terminal type each add one enum, and the general
 * material properties add three optional measures.
 */
namespace DalneTra.Ifc2x3
{
  using DalneTra.Core;
  using DalneTra.Step;

  /// <summary>
  /// IfcFurnishingElement
  /// </summary>
  public class IfcFurnishingElement : IfcElement
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFURNISHINGELEMENT";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      // There is no nesting change here. With no new attributes, the base reads the record's final
      // attribute and needs the real nesting level to choose its delimiter.
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFURNISHINGELEMENT"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // If EntityBegin refuses the entity, the method returns before any base attributes or
      // attachments are written.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFurnishingElementType
  /// </summary>
  public class IfcFurnishingElementType : IfcElementType
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        // Unlike the flow type classes, this type class prints ")" at the top level.
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFURNISHINGELEMENTTYPE";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFURNISHINGELEMENTTYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // Unlike the flow type classes, this type class opens its own entity at nesting 0, so a
      // furnishing element type can be transferred on its own.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFurnitureStandard
  /// </summary>
  public class IfcFurnitureStandard : IfcControl
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFURNITURESTANDARD";
    }

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      // Like the other classes without new attributes, it leaves the reader's nesting unchanged so
      // the base reads the closing delimiter.
      base.ReadStep(rs);
      // no new attributes
    }

    // TypeString "IFCFURNITURESTANDARD"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // no new attributes
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcFurnitureType
  /// </summary>
  public class IfcFurnitureType : IfcFurnishingElementType
  {
    /// <summary>
    /// Stays at the enum default when the STEP value is missing or does not parse, and the transfer
    /// can then skip it.
    /// </summary>
    private DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum assemblyPlace;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(assemblyPlace.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFURNITURETYPE";
    }

    public DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum AssemblyPlace => assemblyPlace;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      // The delimiter is chosen before the read because this enum is the last attribute of the
      // record whenever nesting is zero.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      string arg;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out arg))
      {
        // On a failed parse, TryParse sets assemblyPlace to the default member instead of keeping
        // any earlier value.
        System.Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum>(arg, out assemblyPlace);
      }
    }

    // TypeString "IFCFURNITURETYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // At top level the enum is added after all base attributes and before the attachments and
      // EntityEnd.
      if (!ts.IgnoreEnumsNotSet() || assemblyPlace != default(DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum))
      {
        ts.AddEnum("AssemblyPlace", assemblyPlace.ToString("G"));
      }
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcGasTerminalType
  /// </summary>
  public class IfcGasTerminalType : IfcFlowTerminalType
  {
    /// <summary>
    /// Gas terminal type extends IfcFlowTerminalType, whose TransferData writes nothing at nesting
    /// 0 but forwards once nested.
    /// </summary>
    private DalneTra.Ifc2x3.Enums.IfcGasTerminalTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCGASTERMINALTYPE";
    }

    public DalneTra.Ifc2x3.Enums.IfcGasTerminalTypeEnum PredefinedType => predefinedType;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      string arg;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out arg))
      {
        System.Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcGasTerminalTypeEnum>(arg, out predefinedType);
      }
    }

    // TypeString "IFCGASTERMINALTYPE"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // Opening the entity here, and raising nesting before the base call, is what lets the
      // inherited attributes from IfcFlowTerminalType reach the transfer.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // As with the other enums, a default value is omitted only when IgnoreEnumsNotSet returns
      // true.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != default(DalneTra.Ifc2x3.Enums.IfcGasTerminalTypeEnum))
      {
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      }
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }

  /// <summary>
  /// IfcGeneralMaterialProperties
  /// </summary>
  public class IfcGeneralMaterialProperties : IfcMaterialProperties
  {
    /// <summary>
    /// All three measures are optional and remain null when their attribute is absent from the
    /// record.
    /// </summary>
    private IfcMolecularWeightMeasure molecularWeight;
    private IfcNormalisedRatioMeasure porosity;
    private IfcMassDensityMeasure massDensity;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(molecularWeight, ref ds.firstAttrib);
      IfcType.DebugType(porosity, ref ds.firstAttrib);
      IfcType.DebugType(massDensity, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCGENERALMATERIALPROPERTIES";
    }

    public IfcMolecularWeightMeasure MolecularWeight => molecularWeight;
    public IfcNormalisedRatioMeasure Porosity => porosity;
    public IfcMassDensityMeasure MassDensity => massDensity;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      // The base runs with raised nesting, so it reads even its final attribute with a comma,
      // because the three values below follow it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      string arg;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        molecularWeight = new IfcMolecularWeightMeasure(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        porosity = new IfcNormalisedRatioMeasure(arg);
      }
      // Example: read at the top level, massDensity is the third and last new value and takes
      // KommaParen. When a subclass is reading, nesting is at least 1 and the delimiter stays a
      // comma.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        massDensity = new IfcMassDensityMeasure(arg);
      }
    }
  }
}
