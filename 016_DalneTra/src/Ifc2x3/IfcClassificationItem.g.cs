using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassificationItem : IfcEntity
  {
    private IfcId notation;
    private IfcId itemOf;
    private IfcLabel title;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(notation, ref ds.firstAttrib);
      DebugIfcId(itemOf, ref ds.firstAttrib);
      IfcType.DebugType(title, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATIONITEM";
    }

    /// <summary>
    /// The notation identifying the classification code. May include different facets detailing the conciseness and logical structure of the notation.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcClassificationNotationFacet you need to call GetNotation() method.
    /// </remarks>
    public IfcId Notation { get { return notation; } }
    /// <summary>
    /// Retrieves The notation identifying the classification code. May include different facets detailing the conciseness and logical structure of the notation.
    /// </summary>
    public IfcClassificationNotationFacet GetNotation()
    {
      return notation == null ? default(IfcClassificationNotationFacet) :
        ifcDB.GetEntity(notation.DbId) as IfcClassificationNotationFacet;
    }

    /// <summary>
    /// When applied the classification code has a container structure: e.g. Information generic (ISO 12006-2 Table A2) or Window (BS SfB Table 3).
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcClassification you need to call GetItemOf() method.
    /// </remarks>
    public IfcId ItemOf { get { return itemOf; } }
    /// <summary>
    /// Retrieves When applied the classification code has a container structure: e.g. Information generic (ISO 12006-2 Table A2) or Window (BS SfB Table 3).
    /// </summary>
    public IfcClassification GetItemOf()
    {
      return itemOf == null ? default(IfcClassification) :
        ifcDB.GetEntity(itemOf.DbId) as IfcClassification;
    }

    /// <summary>
    /// The title (e.g. eaves) of the classification item, as given in the Classification. More a work category than a complete product description.
    /// </summary>
    public IfcLabel Title { get { return title; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      var deli = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, deli, ref notation);
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref itemOf);
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        title = new IfcLabel(valStr);
      }
    }
  } // class
} // namespace
