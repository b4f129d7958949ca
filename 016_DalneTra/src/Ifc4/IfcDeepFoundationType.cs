/*
 * Type-side entity with no attributes of its own, where ReadStep defers to the base. DoDebug and
 * TransferData raise the nesting counter so only the outermost call closes the debug line or
 * begins and ends the transferred entity.
 */
namespace DalneTra.Ifc4;

public class IfcDeepFoundationType : IfcBuiltElementType
{
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDEEPFOUNDATIONTYPE";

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
