/*
 * Handles a heat exchanger type: the inherited energy-conversion-device-type attributes followed
 * by one PredefinedType enum. All three operations call the base first with nesting raised. At
 * nesting 0 this class then closes the record, prints the closing parenthesis, or adds attached
 * data and ends the transfer.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcHeatExchangerType
 SUBTYPE OF (IfcEnergyConversionDeviceType);
  PredefinedType : IfcHeatExchangerTypeEnum;
 END_ENTITY;
*/

public class IfcHeatExchangerType : IfcEnergyConversionDeviceType
{
    // ---------------
    // private members:

    private Enums.IfcHeatExchangerTypeEnum predefinedType;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Nesting is raised so that the base prints without closing the line.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }

    public override string TypeString() { return "IFCHEATEXCHANGERTYPE"; }
    
    // ----------
    // accessors:

    public Enums.IfcHeatExchangerTypeEnum PredefinedType => this.predefinedType;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // The enum is the final value only at nesting 0, so only then does it take the
        // comma-or-parenthesis ending.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,
            out var sbuf))
        {
            // Unknown enum text leaves predefinedType at 0.
            Enum.TryParse(sbuf, out this.predefinedType);
        }
    }
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        {
            return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // When IgnoreEnumsNotSet is true and the value is 0, PredefinedType is left out of the
        // transfer.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != 0)
        {
            ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        }

        if (ts.nesting == 0)
        {
            // Attached data and EntityEnd run once, at the outermost level, after all attributes
            // have been added.
            this.TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
