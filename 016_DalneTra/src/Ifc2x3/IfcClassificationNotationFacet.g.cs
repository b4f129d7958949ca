using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClassificationNotationFacet : IfcEntity
  {
    private IfcLabel notationValue;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(notationValue, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLASSIFICATIONNOTATIONFACET";
    }

    /// <summary>
    /// The notational value identifying an item within the classification. Potentially includes features or facets, e.g. lowercase letter, colon preceding a title, more than one word, etc. Can be used in presentation from the IFC model server.
    /// </summary>
    public IfcLabel NotationValue { get { return notationValue; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      var deli = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        deli = Step.RStepDelimiter.KommaParen;
      string valStr;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, deli, out valStr))
      {
        notationValue = new IfcLabel(valStr);
      }
    }
  } // class
} // namespace
