using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationOccurrence 
  SUBTYPE OF (IfcStyledItem);
  WHERE
	WR11 : 'IFC2X3.IFCANNOTATIONTEXTOCCURRENCE' IN TYPEOF(SELF) OR
           NOT (SIZEOF(SELF\IfcStyledItem.Styles[1]) != 1) OR
            ('IFC2X3.IFCSTYLEDREPRESENTATION' IN TYPEOF(SELF\IfcStyledItem.Styles[1]));
	WR12 : 'IFC2X3.IFCANNOTATIONTEXTOCCURRENCE' IN TYPEOF(SELF) OR
           NOT EXISTS(SELF\IfcStyledItem.Item) OR
           ('IFC2X3.IFCREPRESENTATIONITEM' IN TYPEOF(SELF\IfcStyledItem.Item));
END_ENTITY;
*/

public class IfcAnnotationOccurrence : IfcStyledItem
{
    /// <summary>
    /// This prints an ellipsis instead of a closing parenthesis. The where rules above are not
    /// checked.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // Subtypes add their own closing parenthesis. Used alone, this record stays unclosed in
        // debug output.
        if (ds.nesting == 0) System.Console.WriteLine(" ... ");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONOCCURRENCE"; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        // No attributes are added, so the base reads the record.
        base.ReadStep(rs);
    }//end()
}
