/*
 * Adds no attributes to the fixed-reference swept solid, and ReadStep only delegates to the base.
 * DoDebug raises the nesting counter so the base attributes print first and this outermost call
 * closes the line.
 */
namespace DalneTra.Ifc4;

public class IfcDirectrixDerivedReferenceSweptAreaSolid : IfcFixedReferenceSweptAreaSolid
{
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDIRECTRIXDERIVEDREFERENCESWEPTAREASOLID";

    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
    #endregion
}
