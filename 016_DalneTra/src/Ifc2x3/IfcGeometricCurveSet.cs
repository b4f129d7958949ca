namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeometricCurveSet
 SUBTYPE OF (IfcGeometricSet);
 WHERE
  WR1 : SIZEOF(QUERY(temp <* SELF\IfcGeometricSet.Elements |
      NOT (('IFC2X3.IFCCURVE' IN TYPEOF(temp)) OR ('IFC2X3.IFCPOINT' IN TYPEOF(temp))))) = 0;
 END_ENTITY;
*/

public class IfcGeometricCurveSet : IfcGeometricSet
{
    // ---------------
    // private members:

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // This class adds no attributes, so debug output is entirely the base set followed by a
        // close at top level.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGEOMETRICCURVESET"; }

    // ----------
    // accessors:


    public override void ReadStep(IfcReadStruct rs)
    {
        // The nesting is not raised, so the base reader treats its last attribute as the end of
        // the entity when this class is the root.
        base.ReadStep(rs);
    }
}
