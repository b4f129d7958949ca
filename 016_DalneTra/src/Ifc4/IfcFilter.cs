/*
 * Holds the filter's optional predefined type enum for STEP reading, debug printing and transfer.
 * Each method runs IfcFlowTreatmentDevice's part first under a raised nesting counter, then
 * handles this attribute. Only the outermost call closes the record or ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFilter : IfcFlowTreatmentDevice
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFILTER"; }

        IfcFilterTypeEnum predefinedType;
        public IfcFilterTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The attribute is read as Optional. If nothing is returned, parsing is skipped and
            // predefinedType keeps its value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string step_attrib))
            {
                // A failed parse stores the default enum value rather than throwing.
                Enum.TryParse(step_attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin is called only at the outermost level. A false result aborts the whole
            // transfer of this entity.
            if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Default-valued enums are treated as unset and skipped when the target ignores unset
            // enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFilterTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
