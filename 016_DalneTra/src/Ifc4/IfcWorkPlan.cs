/*
 * Adds a work-plan type enum as the last attribute after the IfcWorkControl ones. Each method
 * first delegates to IfcWorkControl with nesting raised by one, so the base handles its attributes
 * without closing anything. This class then handles the enum and the record end itself.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcWorkPlan : IfcWorkControl
    {
        override public void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        override public string TypeString() { return "IFCWORKPLAN"; }
        
        private IfcWorkPlanTypeEnum predefinedType;
        public IfcWorkPlanTypeEnum PredefinedType { get { return predefinedType; } }


        override public void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // At the top level the enum closes the record, so the comma-or-paren delimiter is
            // expected; with nesting above 0 a comma follows instead.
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

            // Exported if unset enums are wanted or the value is non-zero; TryParse leaves 0 for
            // unknown text.
            if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != 0)) ts.AddEnum("PredefinedType", PredefinedType.ToString("G"));

            if (ts.nesting == 0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
