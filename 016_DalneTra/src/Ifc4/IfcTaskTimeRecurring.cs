/*
 * Extends IfcTaskTime with one attribute, a required reference to a recurrence pattern, which is
 * read after all inherited attributes. The reference is kept as an id, and GetRecurrence looks it
 * up in ifcDB on demand. The cast there gives null if the entity has another type.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTaskTimeRecurring
    /// </summary>
    public class IfcTaskTimeRecurring : IfcTaskTime
    {
        private IfcId recurrence;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(recurrence, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTASKTIMERECURRING";
        }

        public IfcId Recurrence
        {
            get { return recurrence; }
        }
        public IfcRecurrencePattern GetRecurrence()
        {
            if (recurrence != null)
                return ifcDB.GetEntity(recurrence.DbId) as IfcRecurrencePattern;
            return null;
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // Recurrence is the only and last attribute of this class. At nesting 0 it closes the
            // record, and the base class reads with nesting raised so that it does not.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref recurrence);
        }
    }
}
