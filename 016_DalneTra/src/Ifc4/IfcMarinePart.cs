/*
 * Models a marine part entity that appends an optional predefined-type enum after the attributes
 * read by IfcFacilityPart. Each operation first calls the base implementation with the shared
 * nesting counter raised by one. It then handles this attribute, and only the outermost call
 * finishes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMarinePart : IfcFacilityPart
    {
        private IfcMarinePartTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            // The raised counter keeps the base calls from printing the closing parenthesis, which
            // is left to this outermost call.
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMARINEPART";
        }

        public IfcMarinePartTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // This is the final attribute, so in the outermost class the read stops at the
            // record's closing parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // A failed parse leaves the enum default in the field. The string comparison is
            // case-sensitive.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string n_predefinedType))
                _ = Enum.TryParse(n_predefinedType, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Entity begin and end, with attached data, happen only at nesting 0, so base classes
            // contribute attributes but never open a second entity.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);

            ts.nesting--;
            // Unset NOTDEFINED values are written unless the transfer filters them out.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMarinePartTypeEnum.NOTDEFINED)
                ts.AddEnum(nameof(PredefinedType), predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
