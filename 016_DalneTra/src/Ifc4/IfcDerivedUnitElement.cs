/*
 * Pairs a unit reference, kept as a database id and resolved through ifcDB by GetUnit, with an
 * integer exponent. ReadStep reads both directly, without calling a base reader or raising the
 * nesting counter.
 */
namespace DalneTra.Ifc4;

public class IfcDerivedUnitElement : IfcEntity
{
    private IfcId unit;
    private IfcInteger exponent;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugIfcId(unit, ref ds.firstAttrib);
        DebugType(exponent, ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDERIVEDUNITELEMENT";

    public IfcId Unit => unit;

    public IfcNamedUnit? GetUnit()
    {
        if( unit is not null ) { return ifcDB.GetEntity(unit.DbId) as IfcNamedUnit; }
        return null;
    }

    public IfcInteger Exponent => exponent;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        var delimiter = Step.RStepDelimiter.Komma;


        ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref unit);
        // The exponent is the last attribute, so at nesting 0 it may be closed by the parenthesis
        // instead of a comma.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var sbuf) )
        {
            exponent = new IfcInteger(sbuf);
        }
    }
    #endregion
}
