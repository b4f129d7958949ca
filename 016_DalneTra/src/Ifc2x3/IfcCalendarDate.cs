/*
 * Holds a date as day, month and year number components, read in that order from a STEP record and
 * printed in the same order for debugging.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcCalendarDate : IfcEntity {

    private IfcDayInMonthNumber dayComponent;
    private IfcMonthInYearNumber monthComponent;
    private IfcYearNumber yearComponent;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(dayComponent, ref ds.firstAttrib);
        IfcType.DebugType(monthComponent, ref ds.firstAttrib);
        IfcType.DebugType(yearComponent, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCCALENDARDATE"); }
    public IfcDayInMonthNumber DayComponent { get { return dayComponent ; } }

    public IfcMonthInYearNumber MonthComponent { get { return monthComponent ; } }

    public IfcYearNumber YearComponent { get { return yearComponent ; } }

    /// <summary>
    /// This reader neither calls the base ReadStep nor adjusts nesting, so it starts directly at
    /// the day component.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs) {

        RStepDelimiter delim = RStepDelimiter.Komma;
        // All three components are required. A field is left null only if ReadNextAttrib returns
        // false.
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var token))
            dayComponent = new IfcDayInMonthNumber(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            monthComponent = new IfcMonthInYearNumber(token);
        // Year is the last component, so it takes KommaParen when the date is read directly.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            yearComponent = new IfcYearNumber(token);
    }

}

}
