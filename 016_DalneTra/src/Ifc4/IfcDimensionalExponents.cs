/*
 * Stores seven integer exponents, read from a record in a fixed order: length, mass, time,
 * electric current, thermodynamic temperature, amount of substance, luminous intensity. DoDebug
 * prints them in that same order after the base output, and each property returns its field as
 * stored. ReadStep reads them itself with no base call, so it only checks the nesting counter and
 * never raises it.
 */
namespace DalneTra.Ifc4;

public class IfcDimensionalExponents : IfcEntity
{
    /// <summary>
    /// Each exponent keeps its default value if its attribute was not read, because the fields are
    /// assigned only inside the success branches of ReadStep.
    /// </summary>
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

        // Printed in read order, so the debug line lists the exponents as they appear in the
        // record.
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
        // Each call consumes the next attribute, so the order of these reads must match the
        // record's attribute order. Every exponent but the last is comma-separated.
        var delimiter = Step.RStepDelimiter.Komma;


        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var lengthText) )
        {
            lengthExponent = new IfcInteger(lengthText);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var massText) )
        {
            massExponent = new IfcInteger(massText);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var timeText) )
        {
            timeExponent = new IfcInteger(timeText);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var electricCurrentText) )
        {
            electricCurrentExponent = new IfcInteger(electricCurrentText);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var thermodynamicTemperatureText) )
        {
            thermodynamicTemperatureExponent = new IfcInteger(thermodynamicTemperatureText);
        }
        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var amountOfSubstanceText) )
        {
            amountOfSubstanceExponent = new IfcInteger(amountOfSubstanceText);
        }
        // Switching after six reads lets the seventh attribute, luminous intensity, be followed by
        // the closing parenthesis when this is the outermost read.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out var luminousIntensityText) )
        {
            luminousIntensityExponent = new IfcInteger(luminousIntensityText);
        }
    }
    #endregion
}
