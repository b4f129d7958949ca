/*
 * Adds no attributes to its geometric-set base: ReadStep calls the base without raising nesting,
 * so the base's list is read as the record's last attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGeometricCurveSet : IfcGeometricSet
{

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGEOMETRICCURVESET"; }

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
}
}
