/*
 * Adds a work-schedule type enum as the final attribute after the IfcWorkControl ones. Reading,
 * printing and exporting first run the base with nesting raised, so the base leaves the record
 * open. This class then processes the enum and finishes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcWorkSchedule : IfcWorkControl
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        override public string TypeString() { return "IFCWORKSCHEDULE"; }
        
        private IfcWorkScheduleTypeEnum predefinedType;
        public IfcWorkScheduleTypeEnum PredefinedType { get { return predefinedType; } }


        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // The enum is last: at nesting 0 it ends with the closing parenthesis, while deeper
            // nesting means a subclass attribute follows after a comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string sbuf)) Enum.TryParse(sbuf, out predefinedType);
            
            return;
        }

        override public void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) if (ts.EntityBegin(TypeString()) == false) return;
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            // Skipped only when unset enums are ignored and the value is still 0, as after a
            // failed TryParse.
            if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != 0)) ts.AddEnum("PredefinedType", PredefinedType.ToString("G"));

            if (ts.nesting == 0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
