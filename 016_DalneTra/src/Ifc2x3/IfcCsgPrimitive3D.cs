using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcgeometricmodelresource/lexical/ifccsgprimitive3d.htm
  // ENTITY IfcCsgPrimitive3D   ABSTRACT SUPERTYPE OF (ONEOF (IfcBlock, IfcRightCircularCone, IfcRightCircularCylinder, IfcSphere))    SUBTYPE OF (IfcGeometricRepresentationItem);
  //       Position : IfcAxis2Placement3D;
  // END_ENTITY;
  public class IfcCsgPrimitive3D : IfcGeometricRepresentationItem
  {
    /// <summary>
    /// Holds only the reference id. GetPosition resolves it through the database on each call.
    /// </summary>
    private IfcId position; // : IfcAxis2Placement3D;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugIfcId(position, ref ds.firstAttrib);
      // Prints " ... " rather than ")" at nesting zero, unlike the concrete entities.
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString() { return "IFCCSGPRIMITIVE3D"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcId Position { get { return position; } }
    /// <summary>
    /// Returns null when the id is absent or the referenced entity is not an IfcAxis2Placement3D.
    /// </summary>
    public IfcAxis2Placement3D GetPosition() { return position != null ? ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D : null; }
    public override void ReadStep(IfcReadStruct rs)
    {// $
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // Position is the only own attribute, so it takes the closing delimiter when this is the
      // outermost class.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref position);
    }
  } // (typ == eType.IfcCsgPrimitive3D) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
