/*
 * Extends the swept-solid base with a directrix curve reference and optional start and end
 * parameters, each built from a value that may be an id or a named type. ReadStep reads them after
 * the base attributes, and ReadStep4 reads the same three attributes in the same order with the
 * same delimiters. GetDirectrix resolves the stored id through ifcDB.
 */
namespace DalneTra.Ifc4;

public class IfcDirectrixCurveSweptAreaSolid : IfcSweptAreaSolid
{
    private IfcId directrix;
    private IfcCurveMeasureSelect startParam;
    private IfcCurveMeasureSelect endParam;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugIfcId(directrix, ref ds.firstAttrib);
        DebugSelect(startParam, ref ds.firstAttrib);
        DebugSelect(endParam, ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(" ... "); }
    }

    public override string TypeString() => "IFCDIRECTRIXCURVESWEPTAREASOLID";

    public IfcId Directrix => directrix;

    public IfcCurve? GetDirectrix()
    {
        // Returns null when no directrix id is stored or when the entity found is not an IfcCurve.
        if( directrix is not null ) { return ifcDB.GetEntity(directrix.DbId) as IfcCurve; }
        return null;
    }

    public IfcCurveMeasureSelect StartParam => startParam;

    public IfcCurveMeasureSelect EndParam => endParam;
    #region Step reader / writer


    public void ReadStep4(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;


        ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref directrix);
        // The start parameter is built only when a value was read, so an omitted optional value
        // leaves startParam unassigned.
        if( ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out var startValue) )
        {
            startParam = new(startValue);
        }
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out var endValue) )
        {
            endParam = new(endValue);
        }
    }


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;


        ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref directrix);
        if( ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out var startValue) )
        {
            startParam = new(startValue);
        }
        // Only the end parameter, as the last attribute, may be closed by the parenthesis at
        // nesting 0.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out var endValue) )
        {
            endParam = new(endValue);
        }
    }
    #endregion
}
