using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassification : IfcEntity
  {
    private IfcLabel source;
    private IfcLabel edition;
    private IfcId editionDate;
    private IfcLabel name;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(source, ref ds.firstAttrib);
      IfcType.DebugType(edition, ref ds.firstAttrib);
      DebugIfcId(editionDate, ref ds.firstAttrib);
      IfcType.DebugType(name, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATION";
    }

    /// <summary>
    /// The source for a classification, that is the name of the organization or author of the classification.
    /// </summary>
    public IfcLabel Source { get { return source; } }

    /// <summary>
    /// The edition of the classification provided by the source.
    /// </summary>
    public IfcLabel Edition { get { return edition; } }

    /// <summary>
    /// The data on which the edition of the classification has been released.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcCalendarDate you need to call GetEditionDate() method.
    /// </remarks>
    public IfcId EditionDate { get { return editionDate; } }
    /// <summary>
    /// Retrieves The data on which the edition of the classification has been released.
    /// </summary>
    public IfcCalendarDate GetEditionDate()
    {
      return editionDate == null ? default(IfcCalendarDate) :
        ifcDB.GetEntity(editionDate.DbId) as IfcCalendarDate;
    }

    /// <summary>
    /// The name by which this classification is referred to.
    /// </summary>
    public IfcLabel Name { get { return name; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      var deli = Step.RStepDelimiter.Komma;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        source = new IfcLabel(valStr);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        edition = new IfcLabel(valStr);
      }
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref editionDate);
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        name = new IfcLabel(valStr);
      }
    }
  } // class
} // namespace
