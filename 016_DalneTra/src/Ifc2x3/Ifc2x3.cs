/*
 * Defines IFC 2x3 entity classes, from IfcVertexPoint to IfcWindowPanelProperties. Each class
 * reads its own attributes from a STEP record, prints them for debugging, and nine of the classes
 * also pass them to an IfcTransfer target. Every override raises a nesting counter around the call
 * to its base, so the inherited attributes are handled first and in record order. Only the
 * outermost call, back at nesting zero, does the closing work: it reads the last attribute with
 * KommaParen, prints the final parenthesis, and begins and ends the transferred entity or property
 * definition. The order of the reads must match the attribute order in the STEP record.
 */
using System;

using AVA;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Xml;

namespace DalneTra.Ifc2x3 {
  public class IfcVertexPoint : IfcVertex {
    /// <summary>
    /// Holds the id of the vertex's point entity; GetVertexGeometry resolves it through ifcDB only
    /// when asked.
    /// </summary>
    private IfcId vertexGeometry;

    /// <summary>
    /// Raises ds.nesting during the base call so the ancestors print their attributes without
    /// closing the line. After restoring it, this class appends its own attribute, and the call
    /// that started at nesting 0 writes the closing parenthesis.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      // ds.firstAttrib is passed by reference so the helper can update it for whichever attribute
      // is printed next, no matter which class in the chain prints it.
      DebugIfcId(vertexGeometry, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCVERTEXPOINT"; }
  
    public IfcId VertexGeometry { get { return vertexGeometry; } }
    /// <summary>
    /// Returns null when no id was read, and also when the stored entity is not an IfcPoint,
    /// because the cast uses as.
    /// </summary>
    public IfcPoint   GetVertexGeometry()   { if (vertexGeometry != null) return (ifcDB.GetEntity(vertexGeometry.DbId) as IfcPoint);   else return null; }
    /// <summary>
    /// The base attributes are read with nesting raised, so the base treats its last attribute as
    /// followed by a comma. Example: when an IfcVertexPoint record is read directly, nesting is 0
    /// again at the delimiter choice, so vertexGeometry is read with KommaParen and ends the
    /// record.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref vertexGeometry); 
    }
  }

  public class IfcVibrationIsolatorType : IfcDiscreteAccessoryType {
    /// <summary>
    /// Stays at the enum's zero value unless a parsed name matches; TransferData treats zero as not
    /// set.
    /// </summary>
    private DalneTra.Ifc2x3.Enums.IfcVibrationIsolatorTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCVIBRATIONISOLATORTYPE"; }
  
    public DalneTra.Ifc2x3.Enums.IfcVibrationIsolatorTypeEnum PredefinedType { get { return predefinedType; } }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // Enum.TryParse writes the default (zero) value when the text is not a member name, so an
      // unknown name reads as zero rather than raising an error. When ReadNextEnum returns false,
      // the field keeps its earlier value.
      string se; if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out se)) Enum.TryParse(se, out predefinedType);
    }

    /// <summary>
    /// At nesting 0 the entity is opened with EntityBegin, and the whole transfer is skipped if
    /// that returns false. Calls nested from subclasses skip the begin and end steps, so only one
    /// entity is emitted, under the most-derived type string.
    /// </summary>
    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      // When ts.IgnoreEnumsNotSet() is true, a zero value is left out; otherwise the value is
      // written by its name. Example: an unparsed enum stays 0 and is dropped under that setting.
      ts.nesting--;if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      // Only the outermost call adds attached data and closes the entity, after every level of
      // attributes has been added.
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  public class IfcVirtualElement : IfcElement {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCVIRTUALELEMENT"; }
  
    /// <summary>
    /// Adds no attributes and does not raise nesting, so the base chain's last attribute takes
    /// KommaParen when this is the record's type. Any added attribute would need the nesting
    /// wrapper that the other classes use.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }

    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      ts.nesting--;
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  /// <summary>
  /// Derives directly from IfcEntity, and its ReadStep does not call base.ReadStep, so both of its
  /// lists are the whole attribute sequence of the record.
  /// </summary>
  public class IfcVirtualGridIntersection : IfcEntity {
    /// <summary>
    /// Created only when ReadStep finds the list opening; otherwise it stays unset.
    /// </summary>
    private ListOf_IfcGridAxis_2_2 intersectingAxes;
    private ListOf_IfcLengthMeasure_2_3 offsetDistances;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      // A separate first-item flag for the elements inside each list, apart from the
      // attribute-level ds.firstAttrib.
      bool IntersectingAxes_ = true;
      // The result of DebugListOpen decides whether the items and a closing parenthesis are
      // printed for this list.
      if (DebugListOpen(IntersectingAxes, ref ds.firstAttrib)) {
        foreach(IfcId v in IntersectingAxes) DebugIfcId(v, ref IntersectingAxes_);
        Console.Write(")");
      }
      bool OffsetDistances_ = true;
      if (DebugListOpen(OffsetDistances, ref ds.firstAttrib)) {
        foreach(IfcLengthMeasure v in OffsetDistances) IfcType.DebugType(v, ref OffsetDistances_);
        Console.Write(")");
      }
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCVIRTUALGRIDINTERSECTION"; }
  
    public ListOf_IfcGridAxis_2_2 IntersectingAxes { get { return intersectingAxes; } }
    public ListOf_IfcLengthMeasure_2_3 OffsetDistances { get { return offsetDistances; } }
    /// <summary>
    /// Reads the two lists in record order. The first list is always followed by a comma; the
    /// second ends with KommaParen when nesting is 0.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) 
    {
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
        intersectingAxes = new ListOf_IfcGridAxis_2_2();
        bool retDelim = false;
        // The loop exits only when ReadIfcId sets retDelim. Elements for which the read returns
        // false are not added, but reading continues.
        while(!retDelim) {
          IfcId a;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out a, ref retDelim)) intersectingAxes.Add(a);}
        // delim is still Komma here, because another list follows in the record.
        rs.reader.ReadListEnd(delim);
      }

      // The delimiter may switch only at this point, since offsetDistances is the last attribute.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
        offsetDistances = new ListOf_IfcLengthMeasure_2_3();
        bool retDelim = false;
        while(!retDelim) {
          string a;
          // The raw text of each element is wrapped in a new IfcLengthMeasure.
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out a, ref retDelim)) offsetDistances.Add(new IfcLengthMeasure(a));}
        rs.reader.ReadListEnd(delim);
      }
    }
  }

  public class IfcWall : IfcBuildingElement {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWALL"; }
  
    /// <summary>
    /// Passes straight through, with no nesting change, because IfcWall adds no attributes of its
    /// own.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }

    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      ts.nesting--;
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  /// <summary>
  /// Inherits from IfcWall, so each override runs IfcWall's code nested inside its own.
  /// </summary>
  public class IfcWallStandardCase : IfcWall {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWALLSTANDARDCASE"; }
  
    /// <summary>
    /// Same pass-through as IfcWall, so the attributes come entirely from IfcBuildingElement's
    /// chain.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) { base.ReadStep(rs); }

    /// <summary>
    /// Because nesting is raised before base.TransferData, IfcWall's override skips its own
    /// EntityBegin and EntityEnd. The entity is therefore begun and ended only as
    /// IFCWALLSTANDARDCASE.
    /// </summary>
    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      ts.nesting--;
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  public class IfcWallType : IfcBuildingElementType {
    private DalneTra.Ifc2x3.Enums.IfcWallTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWALLTYPE"; }
  
    public DalneTra.Ifc2x3.Enums.IfcWallTypeEnum PredefinedType { get { return predefinedType; } }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // As in the other type classes, an unmatched name leaves predefinedType at zero.
      string se; if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out se)) Enum.TryParse(se, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      // A zero predefinedType is omitted when ts.IgnoreEnumsNotSet() is true.
      ts.nesting--;if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  public class IfcWasteTerminalType : IfcFlowTerminalType {
    private DalneTra.Ifc2x3.Enums.IfcWasteTerminalTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWASTETERMINALTYPE"; }
  
    public DalneTra.Ifc2x3.Enums.IfcWasteTerminalTypeEnum PredefinedType { get { return predefinedType; } }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // The enum is required and is the last attribute, so it takes KommaParen at nesting 0.
      string se; if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out se)) Enum.TryParse(se, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      // A zero value is skipped under IgnoreEnumsNotSet; any other value is written as its enum
      // name.
      ts.nesting--;if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  public class IfcWaterProperties : IfcMaterialProperties {
    /// <summary>
    /// All seven attributes are optional and keep their earlier value when the reader reports no
    /// value.
    /// </summary>
    private IfcBoolean isPotable;
    private IfcIonConcentrationMeasure hardness;
    private IfcIonConcentrationMeasure alkalinityConcentration;
    private IfcIonConcentrationMeasure acidityConcentration;
    private IfcNormalisedRatioMeasure impuritiesContent;
    private IfcPHMeasure pHLevel;
    private IfcNormalisedRatioMeasure dissolvedSolidsContent;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      IfcType.DebugType(isPotable, ref ds.firstAttrib);
      IfcType.DebugType(hardness, ref ds.firstAttrib);
      IfcType.DebugType(alkalinityConcentration, ref ds.firstAttrib);
      IfcType.DebugType(acidityConcentration, ref ds.firstAttrib);
      IfcType.DebugType(impuritiesContent, ref ds.firstAttrib);
      IfcType.DebugType(pHLevel, ref ds.firstAttrib);
      IfcType.DebugType(dissolvedSolidsContent, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWATERPROPERTIES"; }
  
    public IfcBoolean IsPotable { get { return isPotable; } }
    public IfcIonConcentrationMeasure Hardness { get { return hardness; } }
    public IfcIonConcentrationMeasure AlkalinityConcentration { get { return alkalinityConcentration; } }
    public IfcIonConcentrationMeasure AcidityConcentration { get { return acidityConcentration; } }
    public IfcNormalisedRatioMeasure ImpuritiesContent { get { return impuritiesContent; } }
    public IfcPHMeasure PHLevel { get { return pHLevel; } }
    public IfcNormalisedRatioMeasure DissolvedSolidsContent { get { return dissolvedSolidsContent; } }
    /// <summary>
    /// The class has no TransferData override, so only reading and debug output are defined at this
    /// level.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      // Every attribute uses a plain comma except the seventh, which switches to KommaParen at
      // nesting 0 because it ends the record.
      RStepDelimiter delim = RStepDelimiter.Komma;
      string se;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) isPotable = new IfcBoolean(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) hardness = new IfcIonConcentrationMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) alkalinityConcentration = new IfcIonConcentrationMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) acidityConcentration = new IfcIonConcentrationMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) impuritiesContent = new IfcNormalisedRatioMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) pHLevel = new IfcPHMeasure(se);
      // This switch must come after the sixth read; moving it earlier would make a middle
      // attribute expect the closing parenthesis.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) dissolvedSolidsContent = new IfcNormalisedRatioMeasure(se);
    }
  }

  public class IfcWindow : IfcBuildingElement {
    /// <summary>
    /// Both measures are optional and stay unset when the record leaves them out.
    /// </summary>
    private IfcPositiveLengthMeasure overallHeight;
    private IfcPositiveLengthMeasure overallWidth;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      IfcType.DebugType(overallHeight, ref ds.firstAttrib);
      IfcType.DebugType(overallWidth, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWINDOW"; }
  
    public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }
    public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string se;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) overallHeight = new IfcPositiveLengthMeasure(se);
      // Only overallWidth, the last attribute, may take KommaParen.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) overallWidth = new IfcPositiveLengthMeasure(se);
    }

    public override void TransferData(IfcTransfer ts) 
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);

      // Each measure is passed to TypeTransferData under its attribute name, after the inherited
      // attributes.
      ts.nesting--; IfcBase.TypeTransferData(ts, overallHeight, "OverallHeight");
      IfcBase.TypeTransferData(ts, overallWidth, "OverallWidth");
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }

  /// <summary>
  /// A property set definition: its TransferData uses the property-definition calls of ts instead
  /// of EntityBegin and EntityEnd.
  /// </summary>
  public class IfcWindowLiningProperties : IfcPropertySetDefinition {
    private IfcPositiveLengthMeasure liningDepth;
    private IfcPositiveLengthMeasure liningThickness;
    private IfcPositiveLengthMeasure transomThickness;
    private IfcPositiveLengthMeasure mullionThickness;
    private IfcNormalisedRatioMeasure firstTransomOffset;
    private IfcNormalisedRatioMeasure secondTransomOffset;
    private IfcNormalisedRatioMeasure firstMullionOffset;
    private IfcNormalisedRatioMeasure secondMullionOffset;
    private IfcId shapeAspectStyle;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      IfcType.DebugType(liningDepth, ref ds.firstAttrib);
      IfcType.DebugType(liningThickness, ref ds.firstAttrib);
      IfcType.DebugType(transomThickness, ref ds.firstAttrib);
      IfcType.DebugType(mullionThickness, ref ds.firstAttrib);
      IfcType.DebugType(firstTransomOffset, ref ds.firstAttrib);
      IfcType.DebugType(secondTransomOffset, ref ds.firstAttrib);
      IfcType.DebugType(firstMullionOffset, ref ds.firstAttrib);
      IfcType.DebugType(secondMullionOffset, ref ds.firstAttrib);
      DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWINDOWLININGPROPERTIES"; }
  
    public IfcPositiveLengthMeasure LiningDepth { get { return liningDepth; } }
    public IfcPositiveLengthMeasure LiningThickness { get { return liningThickness; } }
    public IfcPositiveLengthMeasure TransomThickness { get { return transomThickness; } }
    public IfcPositiveLengthMeasure MullionThickness { get { return mullionThickness; } }
    public IfcNormalisedRatioMeasure FirstTransomOffset { get { return firstTransomOffset; } }
    public IfcNormalisedRatioMeasure SecondTransomOffset { get { return secondTransomOffset; } }
    public IfcNormalisedRatioMeasure FirstMullionOffset { get { return firstMullionOffset; } }
    public IfcNormalisedRatioMeasure SecondMullionOffset { get { return secondMullionOffset; } }
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
    /// <summary>
    /// Returns null when no id was stored or when the entity found is not an IfcShapeAspect.
    /// </summary>
    public IfcShapeAspect   GetShapeAspectStyle()   { if (shapeAspectStyle != null) return (ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect);   else return null; }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string se;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) liningDepth = new IfcPositiveLengthMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) liningThickness = new IfcPositiveLengthMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) transomThickness = new IfcPositiveLengthMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) mullionThickness = new IfcPositiveLengthMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) firstTransomOffset = new IfcNormalisedRatioMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) secondTransomOffset = new IfcNormalisedRatioMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) firstMullionOffset = new IfcNormalisedRatioMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) secondMullionOffset = new IfcNormalisedRatioMeasure(se);
      // The eight measures above always use a comma; only the trailing shapeAspectStyle id can end
      // the record.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle); 
    }

    public override void TransferData(IfcTransfer ts) 
    {
      // Checked before the nesting test, so when ts.TransferPropertyDefinition() is false the call
      // returns even when invoked from a subclass. At nesting 0 the definition is begun under the
      // type string and the inherited Name value.
      if (!ts.TransferPropertyDefinition()) return;
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
      ts.nesting++;
      base.TransferData(ts);

      // The eight measures go out in record order; shapeAspectStyle is not passed to ts here.
      ts.nesting--; IfcBase.TypeTransferData(ts, liningDepth, "LiningDepth");
      IfcBase.TypeTransferData(ts, liningThickness, "LiningThickness");
      IfcBase.TypeTransferData(ts, transomThickness, "TransomThickness");
      IfcBase.TypeTransferData(ts, mullionThickness, "MullionThickness");
      IfcBase.TypeTransferData(ts, firstTransomOffset, "FirstTransomOffset");
      IfcBase.TypeTransferData(ts, secondTransomOffset, "SecondTransomOffset");
      IfcBase.TypeTransferData(ts, firstMullionOffset, "FirstMullionOffset");
      IfcBase.TypeTransferData(ts, secondMullionOffset, "SecondMullionOffset");
      // A property definition ends with PropertyDefinitionEnd and, unlike the entity classes,
      // calls no TransferAttached.
      if (ts.nesting == 0) ts.PropertyDefinitionEnd();
    }
  }

  public class IfcWindowPanelProperties : IfcPropertySetDefinition {
    private DalneTra.Ifc2x3.Enums.IfcWindowPanelOperationEnum operationType;
    private DalneTra.Ifc2x3.Enums.IfcWindowPanelPositionEnum panelPosition;
    private IfcPositiveLengthMeasure frameDepth;
    private IfcPositiveLengthMeasure frameThickness;
    private IfcId shapeAspectStyle;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      
      ds.nesting--;
      DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
      DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(frameDepth, ref ds.firstAttrib);
      IfcType.DebugType(frameThickness, ref ds.firstAttrib);
      DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCWINDOWPANELPROPERTIES"; }
  
    public DalneTra.Ifc2x3.Enums.IfcWindowPanelOperationEnum OperationType { get { return operationType; } }
    public DalneTra.Ifc2x3.Enums.IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } }
    public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } }
    public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } }
    public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
    public IfcShapeAspect   GetShapeAspectStyle()   { if (shapeAspectStyle != null) return (ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect);   else return null; }
    public override void ReadStep(IfcReadStruct rs) 
    {
      rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string se; 
      // The two required enums are read in order before the optional measures; a name that does
      // not match leaves that field at zero.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out se)) Enum.TryParse(se, out operationType);
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out se)) Enum.TryParse(se, out panelPosition);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) frameDepth = new IfcPositiveLengthMeasure(se);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out se)) frameThickness = new IfcPositiveLengthMeasure(se);
      // The optional shapeAspectStyle id is last, so it takes KommaParen at nesting 0.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle); 
    }

    public override void TransferData(IfcTransfer ts) 
    {
      if (!ts.TransferPropertyDefinition()) return;
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
      ts.nesting++;
      base.TransferData(ts);

      // Each enum is tested separately, so under IgnoreEnumsNotSet one can be written while the
      // other, still zero, is omitted.
      ts.nesting--;if (!ts.IgnoreEnumsNotSet() || operationType != 0) ts.AddEnum("OperationType", operationType.ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || panelPosition != 0) ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
      IfcBase.TypeTransferData(ts, frameDepth, "FrameDepth");
      IfcBase.TypeTransferData(ts, frameThickness, "FrameThickness");
      if (ts.nesting == 0) ts.PropertyDefinitionEnd();
    }
  }
}
