/*
 * Holds a list of real-valued direction ratios. ReadStep fills it from a parenthesised list after
 * the base attributes, and DoDebug prints the list inside its own parentheses.
 */
namespace DalneTra.Ifc4;

public class IfcDirection : IfcGeometricRepresentationItem
{
    private ListOf_IfcReal_2_3 directionRatios;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // A separate first flag restarts separator handling for the list items, while
        // ds.firstAttrib keeps tracking the entity's attributes.
        var first = true;

        if( DebugListOpen(DirectionRatios, ref ds.firstAttrib) )
        {
            foreach( var w in DirectionRatios ) { DebugType(w, ref first); }
            Console.Write(")");
        }
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDIRECTION";

    public ListOf_IfcReal_2_3 DirectionRatios => directionRatios;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter) )
        {
            // A fresh list is created only once the list opening was read. Otherwise
            // directionRatios keeps its previous value.
            directionRatios = new();
            var arrayEnd2 = false;
            while (!arrayEnd2)
            {
                // ReadAttrib sets arrayEnd2 through the ref argument, which ends the loop. An item
                // that reads nothing is skipped rather than added.
                if( rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen,
                    out var sbuf, ref arrayEnd2) )
                {
                    directionRatios.Add(new IfcReal(sbuf));
                }
            }


            rs.reader.ReadListEnd(delimiter);
        }
    }
    #endregion
}
