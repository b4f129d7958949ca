using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcgeometryresource/lexical/ifccurve.htm
  // ENTITY IfcCurve    ABSTRACT SUPERTYPE OF (ONEOF (IfcBoundedCurve, IfcConic, IfcLine, IfcOffsetCurve2D, IfcOffsetCurve3D, IfcPCurve))    SUBTYPE OF (IfcGeometricRepresentationItem);  END_ENTITY;
  public class IfcCurve : IfcGeometricRepresentationItem
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      // This class is abstract in the schema and prints " ... " instead of closing the record.
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString() { return "IFCCURVE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    /// <summary>
    /// Adds no attributes, so reading is left entirely to the base class.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {// -
      base.ReadStep(rs);
    }
  } // (typ == eType.IfcCurve) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
