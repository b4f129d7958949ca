/*
 * Reads, exports and debug-prints an electric heater type whose only own attribute is a
 * predefined-type enum that follows the inherited ones. Each method runs its base version with the
 * shared nesting counter raised, so the base does not close the record, then handles the enum.
 * Only the outermost call, with nesting back at zero, closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

public class IfcElectricHeaterType : IfcFlowTerminalType
{
    //Attributes
    IfcElectricHeaterTypeEnum predefinedType;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCELECTRICHEATERTYPE";
    }
    public IfcElectricHeaterTypeEnum PredefinedType { get { return predefinedType; } }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter d = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        string str;
        // If the text is not a member name, Enum.TryParse sets predefinedType to the enum's
        // default value.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out str))
            Enum.TryParse(str, out predefinedType);
    }


    //=======================
    // TransferData (Export)
    // ======================
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            if (!ts.EntityBegin(TypeString()))
                return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // The enum is skipped only when the transfer ignores unset enums and the value still
        // equals the default.
        if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcElectricHeaterTypeEnum))
        {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }


        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }

    public IfcElectricHeaterType() { }
}
