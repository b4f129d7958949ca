/*
 * Adds no attributes of its own, so reading is left entirely to the built-element base. The debug
 * and transfer methods only bracket the base output with the record's begin and end at the
 * outermost level.
 */
namespace DalneTra.Ifc4;

public class IfcDeepFoundation : IfcBuiltElement
{
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDEEPFOUNDATION";

    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }


    public override void TransferData(IfcTransfer ts)
    {
        if( ts.nesting == 0 && !ts.EntityBegin(TypeString()) ) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        if( ts.nesting == 0 )
        {
            TransferAttached(ts);

            ts.EntityEnd();
        }
    }
    #endregion
}
