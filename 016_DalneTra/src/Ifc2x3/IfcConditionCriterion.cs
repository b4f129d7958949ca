/*
 * Control entity with two select-valued attributes, a criterion and a date-time. Each is read as
 * either an entity reference or a typed value and wrapped in its select type. Both are printed for
 * debugging and sent to a transfer target after the inherited control attributes. Only the
 * outermost call opens and closes the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcConditionCriterion : IfcControl
    {
        private IfcConditionCriterionSelect criterion;
        private IfcDateTimeSelect criterionDateTime;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(criterion, ref ds.firstAttrib);
            DebugSelect(criterionDateTime, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCONDITIONCRITERION";
        }

        public IfcConditionCriterionSelect Criterion => criterion;

        public IfcDateTimeSelect CriterionDateTime => criterionDateTime;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Reads either a reference or a named type into val. The select is created only on a
            // successful read, so a failed read leaves criterion unset.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase val)) { criterion = new IfcConditionCriterionSelect(val); }
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            // The date-time is last and closes with the entity's parenthesis only when this class
            // is outermost; val is reused from the previous read.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out val)) { criterionDateTime = new IfcDateTimeSelect(val); }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return;}
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The criterion is sent before the date-time, after all base attributes, matching the
            // read order.
            IfcBase.SelectTransferData(ts, criterion, "Criterion");
            IfcBase.SelectTransferData(ts, criterionDateTime, "CriterionDateTime");
            if(ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
