/*
 * Describes a plane bounded by one outer curve and a set of inner curves, all stored as IfcId
 * references into ifcDB. After the base's attributes, ReadStep reads the two single references and
 * then the parenthesised list of inner boundaries. DoDebug prints them in the same order, writing
 * the list inside its own parentheses.
 */
using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcgeometryresource/lexical/ifccurveboundedplane.htm
  // ENTITY IfcCurveBoundedPlane    SUBTYPE OF (IfcBoundedSurface);
  //       BasisSurface : IfcPlane;
  //       OuterBoundary : IfcCurve;
  //       InnerBoundaries : SET [0 : ?] OF IfcCurve;
  // END_ENTITY;
  public class IfcCurveBoundedPlane : IfcBoundedSurface
  {
    private IfcId basisSurface; // : IfcPlane;
    private IfcId outerBoundary; // : IfcCurve;
    /// <summary>
    /// Stays null if ReadListBegin returns false. Otherwise it holds one id for each list item
    /// read, which may be none.
    /// </summary>
    private SetOf_IfcCurve_0_n innerBoundaries; // : SET [0 : ?] OF IfcCurve;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugIfcId(basisSurface, ref ds.firstAttrib);
      DebugIfcId(outerBoundary, ref ds.firstAttrib);
      bool firstItem = true;
      // firstItem is a separate local flag, so the list items start their own sequence instead of
      // continuing the one carried in ds.firstAttrib.
      if (IfcEntity.DebugListOpen(InnerBoundaries, ref ds.firstAttrib)) { foreach (IfcId p in InnerBoundaries) DebugIfcId(p, ref firstItem); Console.Write(")"); }
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURVEBOUNDEDPLANE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcId BasisSurface { get { return basisSurface; } }
    public IfcPlane GetBasisSurface() { return basisSurface != null ? ifcDB.GetEntity(basisSurface.DbId) as IfcPlane : null; }
    public IfcId OuterBoundary { get { return outerBoundary; } }
    public IfcCurve GetOuterBoundary() { return outerBoundary != null ? ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve : null; }
    public SetOf_IfcCurve_0_n InnerBoundaries { get { return innerBoundaries; } }
    public override void ReadStep(IfcReadStruct rs)
    {// #,#,(#)
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref basisSurface);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref outerBoundary);
      // The list is the last attribute, so only its closing uses the delimiter chosen here. Each
      // item inside is read as optional with KommaParen, and ReadIfcId sets end to stop the loop.
      // An id is added only when ReadIfcId returns true.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
      {
        innerBoundaries = new SetOf_IfcCurve_0_n();
        bool end = false;
        while (!end) { IfcId t; if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out t, ref end)) innerBoundaries.Add(t); }
        rs.reader.ReadListEnd(delimiter);
      }
    }
  } // (typ == eType.IfcCurveBoundedPlane) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
