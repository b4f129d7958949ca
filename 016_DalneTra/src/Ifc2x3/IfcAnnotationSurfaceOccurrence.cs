/*
 * An annotation occurrence subtype with no attributes of its own. ReadStep hands the whole record
 * to the base reader, and DoDebug prints the base attributes nested, closing the line only when
 * nesting returns to zero.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationSurfaceOccurrence 
  SUBTYPE OF (IfcAnnotationOccurrence);
END_ENTITY;
*/

public class IfcAnnotationSurfaceOccurrence : IfcAnnotationOccurrence
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONSURFACEOCCURRENCE"; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }//end()
}
