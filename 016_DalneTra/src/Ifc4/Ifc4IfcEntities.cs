/*
 * Maps a group of IFC4 STEP entities to classes that read their attributes from a STEP reader,
 * write them to the console for debugging, and pass them to a transfer sink. Each class chains to
 * its base class for inherited attributes. Around that base call, ReadStep, DoDebug and
 * TransferData raise a shared nesting counter, so only the outermost, most-derived call ends the
 * record, prints the closing text, or opens and closes the transferred block. References to other
 * entities are kept as IfcId values and are looked up in ifcDB by DbId only when asked for. The
 * quantity classes send their data through the property channel (nestingProperty), and the pile
 * and pipe classes through the entity channel (nesting).
 */
using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
  /// <summary>
  /// Pairs a person reference with an organization reference, plus an optional list of role
  /// references; its ReadStep reads all three attributes itself, without calling a base reader.
  /// </summary>
  public class IfcPersonAndOrganization : IfcEntity
  {
    /// <summary>
    /// Person reference as read from the file; GetThePerson turns it into an entity object.
    /// </summary>
    private IfcId thePerson;
    private IfcId theOrganization;
    /// <summary>
    /// Stays null when the file has no roles list, because the list object is created only after
    /// ReadListBegin succeeds.
    /// </summary>
    private ListOf_IfcActorRole_1_n roles;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      // Raising nesting around the base call stops the base from writing the closing text, so the
      // ")" and newline are written once, by the outermost call at nesting 0.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(thePerson, ref ds.firstAttrib);
      DebugIfcId(theOrganization, ref ds.firstAttrib);
      // first2 tracks separators inside the roles list, separately from the outer attribute
      // separator flag in ds.firstAttrib.
      bool first2 = true;
      // The list's own ")" is written only when DebugListOpen reports that it opened the list.
      if (DebugListOpen(Roles, ref ds.firstAttrib))
      {
        foreach (IfcId aId in Roles)
          DebugIfcId(aId, ref first2);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPERSONANDORGANIZATION";
    }

    #region Attributes

    public IfcId ThePerson
    { get { return thePerson; } }

    /// <summary>
    /// Returns null when no person reference was read, or when the entity stored under that DbId is
    /// not an IfcPerson, since the as cast gives null on a type mismatch.
    /// </summary>
    public IfcPerson GetThePerson()
    {
      if (thePerson != null)
        return ifcDB.GetEntity(thePerson.DbId) as IfcPerson;
      else
        return null;
    }

    public IfcId TheOrganization
    { get { return theOrganization; } }

    public IfcOrganization GetTheOrganization()
    {
      if (theOrganization != null)
        return ifcDB.GetEntity(theOrganization.DbId) as IfcOrganization;
      else
        return null;
    }

    public ListOf_IfcActorRole_1_n Roles
    { get { return roles; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // The person and organization references are read with a plain comma delimiter; only the
      // last attribute of the record can switch to KommaParen.
      RStepDelimiter delim = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref thePerson);
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref theOrganization);
      // KommaParen applies only when this is the outermost reader call (nesting 0). A record read
      // directly as IFCPERSONANDORGANIZATION therefore ends its roles list with KommaParen, while
      // a caller that raised nesting first would keep Komma.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // Roles is optional: when no list begins here, roles stays null and nothing more is read for
      // this entity.
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
      {
        roles = new ListOf_IfcActorRole_1_n();
        bool end = false;
        // Each pass reads one role reference. ReadIfcId sets end once the list's closing delimiter
        // is reached, and only ids it actually read are added.
        while (!end)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
             out IfcId aId, ref end))
            roles.Add(aId);
        }   // while
        rs.reader.ReadListEnd(delim);
      }
    }    }


  /// <summary>
  /// Groups child quantity references with three labels, and transfers them as one property block,
  /// with each child handed to the transfer at property level 0.
  /// </summary>
  public class IfcPhysicalComplexQuantity : IfcPhysicalQuantity
  {
    /// <summary>
    /// Child quantity references; null unless the list opened in ReadStep, which TransferData
    /// checks before walking it.
    /// </summary>
    private SetOf_IfcPhysicalQuantity_1_n hasQuantities;
    private IfcLabel discrimination;
    private IfcLabel quality;
    private IfcLabel usage;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool first2 = true;
      if (DebugListOpen(HasQuantities, ref ds.firstAttrib))
      {
        foreach (IfcId aId in HasQuantities)
          DebugIfcId(aId, ref first2);
        Console.Write(")");
      }
      IfcType.DebugType(discrimination, ref ds.firstAttrib);
      IfcType.DebugType(quality, ref ds.firstAttrib);
      IfcType.DebugType(usage, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPHYSICALCOMPLEXQUANTITY";
    }

    #region Attributes

    public SetOf_IfcPhysicalQuantity_1_n HasQuantities
    { get { return hasQuantities; } }

    public IfcLabel Discrimination
    { get { return discrimination; } }

    public IfcLabel Quality
    { get { return quality; } }

    public IfcLabel Usage
    { get { return usage; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising reader nesting makes IfcPhysicalQuantity.ReadStep end its Description with a plain
      // comma, because this entity's own attributes still follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // The quantity list, Discrimination and Quality are read with Komma; only Usage, the final
      // attribute, switches to KommaParen at nesting 0.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        hasQuantities = new SetOf_IfcPhysicalQuantity_1_n();
        bool end = false;
        // Each pass adds one child reference until ReadIfcId sets end at the list's close; entries
        // it does not read are not added.
        while (!end)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,
             out IfcId aId, ref end))
            hasQuantities.Add(aId);
        }   // while
        rs.reader.ReadListEnd(delim);
      }
      // Discrimination is required but is assigned only when ReadNextAttrib returns true, so
      // otherwise it stays null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string val))
        discrimination = new IfcLabel(val);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val))
        quality = new IfcLabel(val);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val))
        usage = new IfcLabel(val);
    }
    #region Data transfer

    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      // Complex quantities go through the property channel, so nothing is collected when the
      // transfer does not accept properties.
      if (!ts.TransferProperty())
        return;
      // Only a top-level call opens a property block, titled with the type string and Name. If the
      // sink declines it, the whole entity is skipped, children included.
      if (ts.nestingProperty == 0 &&
          !ts.PropertyBegin(TypeString(), Name.Val))
        return;
      // Raising nestingProperty lets IfcPhysicalQuantity.TransferData get past its level-0 early
      // return, so it adds Description into this open block.
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      //
      if (hasQuantities != null)
      {
        // Children are transferred with nestingProperty forced to 0. A child that is itself a
        // complex quantity then opens and ends its own block: one complex quantity holding another
        // yields two separate property blocks, not one nested block.
        var savedNesting = ts.nestingProperty;
        ts.nestingProperty = 0;
        foreach (IfcId aId in HasQuantities)
        {
          // Ids that do not resolve to an entity are skipped silently.
          IfcEntity v = ifcDB.GetEntity(aId.DbId);
          if (v != null)
            v.TransferData(ts);
        }
        // After the children, nestingProperty is restored so the PropertyEnd check below sees
        // this entity's own level.
        ts.nestingProperty = savedNesting;
      }
      // The three labels are added after all children have been transferred, then the block is
      // ended at level 0.
      TypeTransferData(ts, discrimination, "Discrimination");
      TypeTransferData(ts, quality, "Quality");
      TypeTransferData(ts, usage, "Usage");
      //
      if (ts.nestingProperty == 0)
        ts.PropertyEnd();
    }
    #endregion
  }


  /// <summary>
  /// Base for the quantity classes. It holds Name and Description, which subclasses read first
  /// through base.ReadStep before their own attributes.
  /// </summary>
  public class IfcPhysicalQuantity : IfcEntity
  {
    private IfcLabel name;
    private IfcText description;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(name, ref ds.firstAttrib);
      IfcType.DebugType(description, ref ds.firstAttrib);
      // At nesting 0 this class writes " ... " instead of the ")" that most other classes here
      // print.
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPHYSICALQUANTITY";
    }

    #region Attributes

    public IfcLabel Name
    { get { return name; } }

    public IfcText Description
    { get { return description; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim,
          out string val))
        name = new IfcLabel(val);
      // Description is the last attribute here, so it uses KommaParen only when this class is the
      // outermost reader. Subclasses raise nesting first so that it keeps a plain comma.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim,
          out val))
        description = new IfcText(val);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      // A call at property level 0 adds nothing. Data is added only when a caller has raised
      // nestingProperty inside an open block, as IfcPhysicalComplexQuantity does around its base
      // call.
      if (ts.nestingProperty == 0)
        return;
      base.TransferData(ts);
      // Only Description is added as a field here; IfcPhysicalComplexQuantity passes Name.Val to
      // PropertyBegin as the block title.
      TypeTransferData(ts, description, "Description");
    }
    #endregion
  }


  /// <summary>
  /// A quantity with an optional unit reference; the referenced unit's data is transferred into the
  /// same property block.
  /// </summary>
  public class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity
  {
    /// <summary>
    /// Unit reference; stays null when the attribute is not read.
    /// </summary>
    private IfcId unit;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(unit, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPHYSICALSIMPLEQUANTITY";
    }

    #region Attributes

    public IfcId Unit
    { get { return unit; } }

    /// <summary>
    /// Returns null when no unit was read, or when the looked-up entity is not an IfcNamedUnit.
    /// </summary>
    public IfcNamedUnit GetUnit()
    {
      if (unit != null)
        return ifcDB.GetEntity(unit.DbId) as IfcNamedUnit;
      else
        return null;
    }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // Unit is both this entity's only own attribute and its last one, so it takes KommaParen
      // whenever this is the outermost reader.
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref unit);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      // Same level-0 guard as the base class: outside an open property block, neither the base
      // fields nor the unit are transferred.
      if (ts.nestingProperty == 0)
        return;
      base.TransferData(ts);
      // The unit entity's own TransferData runs in the same transfer at the current property
      // level, so its data goes into the enclosing block.
      if (unit != null)
      {
        IfcEntity ent = ifcDB.GetEntity(unit.DbId);
        if (ent != null)
          ent.TransferData(ts);
      }
    }
    #endregion
  }


  /// <summary>
  /// Pile element with two enum attributes, added to the transfer after all inherited building
  /// element data.
  /// </summary>
  public class IfcPile : IfcBuildingElement
  {
    /// <summary>
    /// Keeps the enum's default (zero) value when the attribute is not read, and is set to that
    /// value when its text matches no member.
    /// </summary>
    private Enums.IfcPileTypeEnum predefinedType;
    private Enums.IfcPileConstructionEnum constructionType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPILE";
    }

    #region Attributes

    public Enums.IfcPileTypeEnum PredefinedType
    { get { return predefinedType; } }

    public Enums.IfcPileConstructionEnum ConstructionType
    { get { return constructionType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting keeps the base readers on plain commas, because this entity's two enums
      // still follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // Enum.TryParse writes the default value into the field when parsing fails, so an unknown
      // name does not keep any earlier value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string st))
        Enum.TryParse(st, out predefinedType);
      // ConstructionType is the final attribute, so only it can take KommaParen, and only at
      // nesting 0.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out st))
        Enum.TryParse(st, out constructionType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      // At entity level 0 this is the top-level call. It opens an entity block named by
      // TypeString, and skips everything if the sink declines.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      // Raising nesting stops the base classes from opening or closing their own entity block, so
      // all inherited attributes go into this one block.
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // An enum is sent unless the sink asks to ignore unset enums and the value is NOTDEFINED.
      // For example, with IgnoreEnumsNotSet true, a NOTDEFINED PredefinedType is dropped, while
      // any other value is added under its member name.
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPileTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (!ts.IgnoreEnumsNotSet() ||
          constructionType != Enums.IfcPileConstructionEnum.NOTDEFINED)
        ts.AddEnum("ConstructionType", constructionType.ToString("G"));
      // Only the outermost call adds attached data and ends the block, and it does so after every
      // attribute has been added.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Pile type with one required enum, read and transferred the same way as in IfcPile.
  /// </summary>
  public class IfcPileType : IfcBuildingElementType
  {
    private Enums.IfcPileTypeEnum predefinedType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPILETYPE";
    }

    #region Attributes

    public Enums.IfcPileTypeEnum PredefinedType
    { get { return predefinedType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // Here PredefinedType is Required, unlike the Optional read in IfcPile; a failed parse still
      // leaves the default value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string st))
        Enum.TryParse(st, out predefinedType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPileTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Pipe fitting element; PredefinedType is its only own attribute, so it is also the record's
  /// last.
  /// </summary>
  public class IfcPipeFitting : IfcFlowFitting
  {
    private Enums.IfcPipeFittingTypeEnum predefinedType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPIPEFITTING";
    }

    #region Attributes

    public Enums.IfcPipeFittingTypeEnum PredefinedType
    { get { return predefinedType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // Read as Optional; when it is absent the field keeps the enum's default value, which the
      // transfer sends unless unset enums are ignored and that value is NOTDEFINED.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string st))
        Enum.TryParse(st, out predefinedType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPipeFittingTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Pipe fitting type; same pattern as IfcPipeFitting, but the enum is required.
  /// </summary>
  public class IfcPipeFittingType : IfcFlowFittingType
  {
    private Enums.IfcPipeFittingTypeEnum predefinedType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPIPEFITTINGTYPE";
    }

    #region Attributes

    public Enums.IfcPipeFittingTypeEnum PredefinedType
    { get { return predefinedType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string st))
        Enum.TryParse(st, out predefinedType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPipeFittingTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Pipe segment element with one optional enum, following the same read, debug and transfer
  /// pattern as IfcPipeFitting.
  /// </summary>
  public class IfcPipeSegment : IfcFlowSegment
  {
    private Enums.IfcPipeSegmentTypeEnum predefinedType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPIPESEGMENT";
    }

    #region Attributes

    public Enums.IfcPipeSegmentTypeEnum PredefinedType
    { get { return predefinedType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string st))
        Enum.TryParse(st, out predefinedType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPipeSegmentTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Pipe segment type with one required enum.
  /// </summary>
  public class IfcPipeSegmentType : IfcFlowSegmentType
  {
    private Enums.IfcPipeSegmentTypeEnum predefinedType;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPIPESEGMENTTYPE";
    }

    #region Attributes

    public Enums.IfcPipeSegmentTypeEnum PredefinedType
    { get { return predefinedType; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string st))
        Enum.TryParse(st, out predefinedType);
    }
    #region Data transfer
    /// <summary>
    /// Collects data about the IFC entity.
    /// </summary>
    /// <remarks>Recursive call for complex aggregates</remarks>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() ||
          predefinedType != Enums.IfcPipeSegmentTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }


  /// <summary>
  /// Texture made from pixel data: three integers followed by a required list of binary values.
  /// </summary>
  public class IfcPixelTexture : IfcSurfaceTexture
  {
    private IfcInteger width;
    private IfcInteger height;
    private IfcInteger colourComponents;
    /// <summary>
    /// One IfcBinary per list element; null unless the list opened in ReadStep.
    /// </summary>
    private ListOf_IfcBinary_1_n pixel;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(width, ref ds.firstAttrib);
      IfcType.DebugType(height, ref ds.firstAttrib);
      IfcType.DebugType(colourComponents, ref ds.firstAttrib);
      bool first2 = true;
      // first2 separates the pixel values from each other, independently of the outer attribute
      // flag.
      if (DebugListOpen(Pixel, ref ds.firstAttrib))
      {
        foreach (IfcBinary bx in Pixel)
          IfcType.DebugType(bx, ref first2);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPIXELTEXTURE";
    }

    #region Attributes

    public IfcInteger Width
    { get { return width; } }

    public IfcInteger Height
    { get { return height; } }

    public IfcInteger ColourComponents
    { get { return colourComponents; } }

    public ListOf_IfcBinary_1_n Pixel
    { get { return pixel; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // Width, Height and ColourComponents are read with plain commas; only the pixel list at the
      // end can take KommaParen.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string val))
        width = new IfcInteger(val);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val))
        height = new IfcInteger(val);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val))
        colourComponents = new IfcInteger(val);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        pixel = new ListOf_IfcBinary_1_n();
        bool end = false;
        while (!end)
        {
          // Each element's text is wrapped in IfcBinary as read. ReadAttrib sets end at the list's
          // closing delimiter, and values it does not read are not added.
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, 
             out val, ref end))
            pixel.Add(new IfcBinary(val));
        }   // while
        // Consumes the delimiter after the list, which is KommaParen when this is the outermost
        // reader.
        rs.reader.ReadListEnd(delim);
      }
    }    }
}
