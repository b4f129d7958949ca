/*
 * An annotation occurrence subtype with no extra attributes. ReadStep delegates to the base
 * unchanged, and DoDebug prints the base attributes with nesting raised, writing the closing
 * parenthesis only when it is the top-level call.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationCurveOccurrence 
  SUBTYPE OF (IfcAnnotationOccurrence);
WHERE
  WR21 : (SELF\IfcStyledItem.Item.Dim = 1);
END_ENTITY;
*/

public class IfcAnnotationCurveOccurrence : IfcAnnotationOccurrence
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONCURVEOCCURRENCE"; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }//end()
}
