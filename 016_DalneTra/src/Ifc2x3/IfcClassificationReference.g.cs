using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassificationReference : IfcExternalReference
  {
    private IfcId referencedSource;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(referencedSource, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATIONREFERENCE";
    }

    /// <summary>
    /// The classification where the classification notation that appears in the Location attribute is defined, if specified.
    /// </summary>
    /// <remarks>
    /// In order to retrieve the instance of IfcClassification you need to call GetReferencedSource() method.
    /// </remarks>
    public IfcId ReferencedSource { get { return referencedSource; } }
    /// <summary>
    /// Retrieves The classification where the classification notation that appears in the Location attribute is defined, if specified.
    /// </summary>
    public IfcClassification GetReferencedSource()
    {
      return referencedSource == null ? default(IfcClassification) :
        ifcDB.GetEntity(referencedSource.DbId) as IfcClassification;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Optional, deli, ref referencedSource);
    }
  } // class
} // namespace
