/*
 * Holds the optional fan predefined type and moves it between STEP text, the debug printer and an
 * IfcTransfer target. Each method runs the supertype's part first with the shared nesting counter
 * raised, then handles the single own attribute. Only the outermost call closes the record or the
 * transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // EXPRESS specification:
    //*
    // ENTITY IfcFan
    // SUBTYPE OF(IfcFlowMovingDevice);
    // PredefinedType : OPTIONAL IfcFanTypeEnum;
    // END_ENTITY;
    //*

    public class IfcFan : IfcFlowMovingDevice
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFAN"; }

        IfcFanTypeEnum predefinedType;
        public IfcFanTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // PredefinedType is the last attribute, so its delimiter depends only on nesting. At
            // the outermost level the record must end right after it.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string predefHelp))
            {
                // Enum.TryParse is case-sensitive and writes the enum's default value on failure,
                // so unrecognized text yields the default instead of an exception.
                System.Enum.TryParse(predefHelp, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens an entity. If EntityBegin refuses, nothing from this
            // entity or its supertypes is transferred.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The value is written unless the target asks to skip unset enums and the value equals
            // the enum default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFanTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
