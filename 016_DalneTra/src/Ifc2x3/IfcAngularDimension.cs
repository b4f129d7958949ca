/*
 * Adds no attributes to its dimension curve directed callout base. ReadStep just delegates,
 * TypeString supplies the record name, and DoDebug closes the line only when it is the outermost
 * call.
 */
using DalneTra.Step;
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAngularDimension 
  SUBTYPE OF (IfcDimensionCurveDirectedCallout);
END_ENTITY;
*/

public class IfcAngularDimension : IfcDimensionCurveDirectedCallout
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANGULARDIMENSION"; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }//end()
}
