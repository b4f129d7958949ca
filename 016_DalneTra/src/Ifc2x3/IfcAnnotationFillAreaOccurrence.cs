/*
 * Extends the annotation occurrence with an optional point used as fill style target and an
 * optional global-or-local enum, at attribute positions 7 and 8. ReadStep takes the base
 * attributes first with nesting raised, then the point reference, then the enum with the final
 * delimiter. DoDebug prints the same two values after the base's attributes.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationFillAreaOccurrence 
  SUBTYPE OF (IfcAnnotationOccurrence);
  FillStyleTarget : OPTIONAL IfcPoint;
  GlobalOrLocal : OPTIONAL IfcGlobalOrLocalEnum;
END_ENTITY;
*/

public class IfcAnnotationFillAreaOccurrence : IfcAnnotationOccurrence
{
    private IfcId fillStyleTarget;// attribute index[7]
    private IfcGlobalOrLocalEnum globalOrLocal;// attribute index[8]

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(fillStyleTarget, ref ds.firstAttrib);
        DebugEnum(globalOrLocal.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONFILLAREAOCCURRENCE"; }

    //--------------------------------------

    // pos 7  attribute  FillStyleTarget:IfcPoint (ReadOnly) 

    public IfcId FillStyleTarget { get { return fillStyleTarget; } }

    /// <summary>
    /// Resolves the stored reference through ifcDB; returns null if the attribute was absent or the
    /// entity is not an IfcPoint.
    /// </summary>
    public IfcPoint GetFillStyleTarget() { return fillStyleTarget != null ? ifcDB.GetEntity(fillStyleTarget.DbId) as IfcPoint : null; }

    // pos 8  attribute  globalOrLocal:IfcGlobalOrLocalEnum (ReadOnly) 

    public IfcGlobalOrLocalEnum GlobalOrLocal { get { return globalOrLocal; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref fillStyleTarget);
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // If the enum is omitted, globalOrLocal keeps its default value 0; a name that fails to
        // parse also sets it to 0.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string str))
        {
            Enum.TryParse<IfcGlobalOrLocalEnum>(str, out globalOrLocal);
        }
    }//end()
}
