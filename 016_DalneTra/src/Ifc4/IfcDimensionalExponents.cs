namespace DalneTra.Ifc4;

/// <summary>
/// Seven integer exponents in a fixed order: length, mass, time, electric current, thermodynamic
/// temperature, amount of substance, luminous intensity. For example, a velocity has 1 for length,
/// -1 for time and 0 elsewhere.
/// </summary>
public class IfcDimensionalExponents : IfcEntity
{
    private IfcInteger lengthExponent;
    private IfcInteger massExponent;
    private IfcInteger timeExponent;
    private IfcInteger electricCurrentExponent;
    private IfcInteger thermodynamicTemperatureExponent;
    private IfcInteger amountOfSubstanceExponent;
    private IfcInteger luminousIntensityExponent;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugType(lengthExponent, ref ds.firstAttrib);
        DebugType(massExponent, ref ds.firstAttrib);
        DebugType(timeExponent, ref ds.firstAttrib);
        DebugType(electricCurrentExponent, ref ds.firstAttrib);
        DebugType(thermodynamicTemperatureExponent, ref ds.firstAttrib);
        DebugType(amountOfSubstanceExponent, ref ds.firstAttrib);
        DebugType(luminousIntensityExponent, ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDIMENSIONALEXPONENTS";

    public IfcInteger LengthExponent => lengthExponent;

    public IfcInteger MassExponent => massExponent;

    public IfcInteger TimeExponent => timeExponent;

    public IfcInteger ElectricCurrentExponent => electricCurrentExponent;

    public IfcInteger ThermodynamicTemperatureExponent => thermodynamicTemperatureExponent;

    public IfcInteger AmountOfSubstanceExponent => amountOfSubstanceExponent;

    public IfcInteger LuminousIntensityExponent => luminousIntensityExponent;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        // The file order of the seven reads below must match the attribute order exactly; swapping
        // two reads silently assigns values to the wrong dimension.
        var delimiter = Step.RStepDelimiter.Komma;


        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str1) )
        {
            lengthExponent = new IfcInteger(str1);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str2) )
        {
            massExponent = new IfcInteger(str2);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str3) )
        {
            timeExponent = new IfcInteger(str3);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str4) )
        {
            electricCurrentExponent = new IfcInteger(str4);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str5) )
        {
            thermodynamicTemperatureExponent = new IfcInteger(str5);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str6) )
        {
            amountOfSubstanceExponent = new IfcInteger(str6);
        }
        // Switched only before the seventh value, which closes the entity when read at top level.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        // Any exponent that fails to read stays unset rather than being defaulted to zero.
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var str7) )
        {
            luminousIntensityExponent = new IfcInteger(str7);
        }
    }
    #endregion
}
