using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcsharedbldgelements/lexical/ifccurtainwall.htm
  // ENTITY IfcCurtainWall    SUBTYPE OF (IfcBuildingElement);  END_ENTITY;
  public class IfcCurtainWall : IfcBuildingElement
  {
    /// <summary>
    /// Has no own attributes, so the debug output only closes the line at the outermost level.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCCURTAINWALL"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    /// <summary>
    /// The whole record is read by the base class.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$,$,$,$,$,$
      base.ReadStep(rs);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // A rejected EntityBegin aborts the transfer before any attribute is written.
      if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Attached data goes out after the inherited attributes and before the entity end.
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  } // (typ == eType.IfcCurtainWall) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
