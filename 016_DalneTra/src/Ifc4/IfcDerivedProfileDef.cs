/*
 * A profile built from a parent profile and a 2D transformation operator, both stored as database
 * ids and resolved on demand through ifcDB, plus an optional label. ReadStep reads the two
 * references after the base attributes and lets only the label end the record.
 */
namespace DalneTra.Ifc4;

public class IfcDerivedProfileDef : IfcProfileDef
{
    private IfcId parentProfile;
    private IfcId @operator;
    private IfcLabel label;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugIfcId(parentProfile, ref ds.firstAttrib);
        DebugIfcId(@operator, ref ds.firstAttrib);
        DebugType(label, ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDERIVEDPROFILEDEF";

    public IfcId ParentProfile => parentProfile;

    public IfcProfileDef? GetParentProfile()
    {
        // Returns null both when no id was read and when the entity looked up is not an
        // IfcProfileDef.
        if( parentProfile is not null ) { return ifcDB.GetEntity(parentProfile.DbId) as IfcProfileDef; }
        return null;
    }

    public IfcId Operator => @operator;

    public IfcCartesianTransformationOperator2D? GetOperator()
    {
        if( @operator is not null ) { return ifcDB.GetEntity(@operator.DbId) as IfcCartesianTransformationOperator2D; }
        return null;
    }

    public IfcLabel Label => label;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;


        ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref parentProfile);
        ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref @operator);
        // The delimiter switches only after both references, because only the label, as the final
        // attribute, may be followed by the closing parenthesis.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out var sbuf) )
        {
            label = new IfcLabel(sbuf);
        }
    }
    #endregion
}
