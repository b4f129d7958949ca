using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifctopologyresource/lexical/ifccsgsolid.htm
  // ENTITY IfcCsgSolid   SUBTYPE OF (IfcSolidModel)
  // TreeRootExpression : IfcCsgSelect;
  // END_ENTITY;
  public class IfcCsgSolid : IfcSolidModel
  {
    /// <summary>
    /// The select wraps whatever was read, either an entity reference or a typed value.
    /// </summary>
    private IfcCsgSelect treeRootExpression; // : IfcCsgSelect;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugSelect(treeRootExpression, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCSGSOLID"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcCsgSelect TreeRootExpression { get { return treeRootExpression; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // With a single attribute, the closing delimiter is decided before the read.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      IfcBase ifcBase;
      // The attribute is required. If the read fails, the select stays null and nothing is
      // wrapped.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase)) treeRootExpression = new IfcCsgSelect(ifcBase);
    }
  } // (typ == eType.IfcCsgSolid) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
