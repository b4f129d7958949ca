using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcproductextension/lexical/ifccrewresource.htm
  // ENTITY IfcCrewResource    SUBTYPE OF (IfcConstructionResource);    WHERE    WR1: SIZEOF (SELF\IfcResource.ReferencedBy) = 1;  END_ENTITY;
  public class IfcCrewResource : IfcConstructionResource
  {
    /// <summary>
    /// Adds no attributes of its own, so it only closes the debug line when it is the outermost
    /// call.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCCREWRESOURCE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    /// <summary>
    /// There are no own attributes, so the base reader handles the whole record, including the
    /// final delimiter.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$,$,$,$,$,$,$
      base.ReadStep(rs);
    }

    /// <summary>
    /// Only the outermost call opens and closes the exported entity. If EntityBegin refuses,
    /// nothing is transferred at all.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Attached data is transferred once, after all inherited attributes, at the outermost level.
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  } // (typ == eType.IfcCrewResource) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
