/*
 * Adds no attributes to its representation-item base: ReadStep passes straight through without
 * raising nesting, and at top level DoDebug ends the line with " ... " instead of a closing
 * parenthesis.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGeometricRepresentationItem : IfcRepresentationItem
{

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if(ds.nesting==0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONITEM"; }

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
}
}
