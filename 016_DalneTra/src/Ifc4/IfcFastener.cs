/*
 * Holds an optional fastener predefined type and implements the three per-entity operations used
 * by the reader, the debug printer and the transfer. Each operation delegates to
 * IfcElementComponent first with the nesting counter raised, then adds this one attribute. The
 * outermost call alone finishes the output.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFastener : IfcElementComponent
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFASTENER"; }

        IfcFastenerTypeEnum predefinedType;
        public IfcFastenerTypeEnum PredefinedType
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
            // The enum is the record's last field, so at nesting zero its delimiter is
            // comma-or-parenthesis and otherwise a plain comma.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string predefHelp))
            {
                // A failed parse stores the enum default, so a missing or unknown literal reads as
                // the default rather than failing.
                System.Enum.TryParse(predefHelp, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A nested call skips EntityBegin, because the outermost subtype has already opened
            // the entity.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The default value counts as unset. It is written only when the target does not
            // ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFastenerTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
