/*
 * Holds a work calendar on top of the IfcControl attributes: two optional sets of work-time
 * references and a predefined-type enum. ReadStep first reads the base attributes, then both lists
 * and the enum in record order. DoDebug prints them in that same order, and TransferData exports
 * only the enum after the base data. All three methods share a nesting counter, so only the
 * outermost call (nesting 0) opens or closes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcWorkCalendar : IfcControl
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting tells the base call it is not outermost, so it leaves the debug line
            // open; restoring it lets this level close it.
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;
            
            // firstItem only places commas between list entries and is reset for each list;
            // ds.firstAttrib separately tracks commas between attributes.
            bool firstItem = true;
            if (DebugListOpen(WorkingTimes, ref ds.firstAttrib))
            {
                foreach(var r in WorkingTimes) DebugIfcId(r, ref firstItem);
                Console.Write(")");
            }

            firstItem = true;
            if (DebugListOpen(ExceptionTimes, ref ds.firstAttrib))
            {
                foreach(var r in ExceptionTimes) DebugIfcId(r, ref firstItem);
                Console.Write(")");
            }

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        override public string TypeString() { return "IFCWORKCALENDAR"; }
        
        /// <summary>
        /// Stays null when the record has no list, because ReadStep creates it only after
        /// ReadListBegin succeeds.
        /// </summary>
        private SetOf_IfcWorkTime_1_n workingTimes;
        public SetOf_IfcWorkTime_1_n WorkingTimes { get { return workingTimes; } }

        private SetOf_IfcWorkTime_1_n exceptionTimes;
        public SetOf_IfcWorkTime_1_n ExceptionTimes { get { return exceptionTimes; } }

        private IfcWorkCalendarTypeEnum predefinedType;
        public IfcWorkCalendarTypeEnum PredefinedType { get { return predefinedType; } }

        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            var delim = RStepDelimiter.Komma;

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                // The loop runs until ReadIfcId sets endfound at the list end; an entry that fails
                // to read is skipped, not added.
                workingTimes = new(); bool endfound = false;
                while (!endfound)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId timeId, ref endfound))
                        workingTimes.Add(timeId);
                }
                rs.reader.ReadListEnd(delim);
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                exceptionTimes = new(); bool endfound = false;
                while (!endfound)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId timeId, ref endfound))
                        exceptionTimes.Add(timeId);
                }
                rs.reader.ReadListEnd(delim);
            }

            // The enum is this entity's last attribute, so a directly read calendar ends at the
            // closing parenthesis; when a subclass is reading, nesting is above 0 and a comma
            // follows.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // On text matching no member name, TryParse sets predefinedType to 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string sbuf)) Enum.TryParse(sbuf, out predefinedType);

            return;
        }

        override public void TransferData(IfcTransfer ts)
        {
            // At nesting 0 this entity opens its own record; if EntityBegin returns false, nothing
            // is exported.
            if (ts.nesting == 0) if (ts.EntityBegin(TypeString()) == false) return;
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            // Written when unset enums are not ignored, or when the value is non-zero.
            if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != 0)) ts.AddEnum("PredefinedType", PredefinedType.ToString("G"));

            if (ts.nesting == 0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
