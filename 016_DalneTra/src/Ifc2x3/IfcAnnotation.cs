/*
 * An annotation product with no attributes of its own, so reading and transfer go straight through
 * the product base. When called at nesting 0, TransferData still opens and closes the entity and
 * sends the attached data itself, because the base runs nested.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotation 
  SUBTYPE OF (IfcProduct);
END_ENTITY;
*/

public class IfcAnnotation : IfcProduct
{
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATION"; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }//end()

    //--------------------------------------

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            if (!ts.EntityBegin(TypeString())) return;
        }
        // Raising nesting stops the base from beginning or ending an entity of its own.
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
