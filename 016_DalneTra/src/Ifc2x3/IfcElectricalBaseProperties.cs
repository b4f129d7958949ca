/*
 * Holds the basic electrical property set: current type, input voltage and frequency, full-load
 * and minimum-circuit current, maximum and rated power input, and input phase. ReadStep fills
 * these fields in that fixed order after the base attributes, TransferData exports them in the
 * same order inside a property definition, and DoDebug prints them after the base output. Each
 * method raises the shared nesting counter around its base call so that only the outermost level
 * opens or closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

/// <summary>
/// A property set that defines the basic electrical properties.
/// </summary>
public class IfcElectricalBaseProperties : IfcEnergyProperties
{
    //Attributes
    IfcElectricCurrentEnum electricCurrentType;
    IfcElectricVoltageMeasure inputVoltage;
    IfcFrequencyMeasure inputFrequency;
    IfcElectricCurrentMeasure fullLoadCurrent;
    IfcElectricCurrentMeasure minimumCircuitCurrent;
    IfcPowerMeasure maximumPowerInput;
    IfcPowerMeasure ratedPowerInput;
    IfcInteger inputPhase;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(electricCurrentType.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(inputVoltage, ref ds.firstAttrib);
        IfcType.DebugType(inputFrequency, ref ds.firstAttrib);

        IfcType.DebugType(fullLoadCurrent, ref ds.firstAttrib);
        IfcType.DebugType(minimumCircuitCurrent, ref ds.firstAttrib);
        IfcType.DebugType(maximumPowerInput, ref ds.firstAttrib);
        IfcType.DebugType(ratedPowerInput, ref ds.firstAttrib);
        IfcType.DebugType(inputPhase, ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICALBASEPROPERTIES";
    }


    //===================
    // get Attributes
    //===================
    public IfcElectricCurrentEnum ElectricCurrentType { get { return electricCurrentType; } }
    public IfcElectricVoltageMeasure InputVoltage { get { return inputVoltage; } }
    public IfcFrequencyMeasure InputFrequency { get { return inputFrequency; } }
    public IfcElectricCurrentMeasure FullLoadCurrent { get { return fullLoadCurrent; } }
    public IfcElectricCurrentMeasure MinimumCircuitCurrent { get { return minimumCircuitCurrent; } }
    public IfcPowerMeasure MaximumPowerInput { get { return maximumPowerInput; } }
    public IfcPowerMeasure RatedPowerInput { get { return ratedPowerInput; } }
    public IfcInteger InputPhase { get { return inputPhase; } }

    //=========================
    // additional methods
    //=========================
    // step file read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // Every attribute except the last uses a plain comma delimiter, since more attributes of
        // this entity follow it.
        RStepDelimiter d = RStepDelimiter.Komma;
        string str;
        // Optional enum: when it is absent the field keeps its initial default, and when it cannot
        // be parsed TryParse sets it to the default, which TransferData may then omit.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out str))
            Enum.TryParse(str, out electricCurrentType);

        // Voltage and frequency are read as required and the following four measures as optional;
        // an absent optional leaves its field unassigned.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out str))
            inputVoltage = new (str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out str))
            inputFrequency = new (str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            fullLoadCurrent = new (str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            minimumCircuitCurrent = new (str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            maximumPowerInput = new (str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out str))
            ratedPowerInput = new (str);

        // Switching the delimiter here makes inputPhase the closing attribute at top level;
        // switching earlier would make a middle attribute expect the closing parenthesis.
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out str))
            inputPhase = new (str);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        // Property definitions are exported only when the transfer asks for them; otherwise the
        // whole set, base attributes included, is skipped.
        if (!ts.TransferPropertyDefinition())
            return;

        if (ts.nesting == 0)
        {
            // At top level the set is opened with its type string and the inherited Name value; a
            // false return ends the export before anything else is written here.
            if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // As with the other enum exports, an unset default is dropped only when the transfer
        // ignores unset enums.
        if (ts.IgnoreEnumsNotSet() == false || electricCurrentType != default(IfcElectricCurrentEnum))
        {
            ts.AddEnum("ElectricCurrentType", electricCurrentType.ToString("G"));
        }

        // Measures are passed by attribute name in the same order that ReadStep reads them.
        TypeTransferData(ts, inputVoltage, "InputVoltage");
        TypeTransferData(ts, inputFrequency, "InputFrequency");
        TypeTransferData(ts, fullLoadCurrent, "FullLoadCurrent");
        TypeTransferData(ts, minimumCircuitCurrent, "MinimumCircuitCurrent");
        TypeTransferData(ts, maximumPowerInput, "MaximumPowerInput");
        TypeTransferData(ts, ratedPowerInput, "RatedPowerInput");
        TypeTransferData(ts, inputPhase, "InputPhase");

        // Property definitions are closed with PropertyDefinitionEnd and, unlike entities, get no
        // TransferAttached call.
        if (ts.nesting == 0)
            ts.PropertyDefinitionEnd();
    }

    public IfcElectricalBaseProperties() { }
}
