/*
 * Holds a time of day read from one record: a required hour, an optional minute and second, an
 * optional reference to a zone entity and an optional daylight-saving offset. ReadStep does not
 * call a base reader, so the hour is the record's first attribute, and the fields are filled in
 * record order. GetZone resolves the stored zone id through the entity database. DoDebug prints
 * the five values back in the same order.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcLocalTime : IfcEntity {
        
        private IfcHourInDay hourComponent;
        private IfcMinuteInHour minuteComponent;
        private IfcSecondInMinute secondComponent;
        private IfcId zone;
        private IfcDaylightSavingHour daylightSavingOffset;
        
        /// <summary>
        /// Nesting is raised around the base call so the base leaves the line open. After the five
        /// attributes, only the outermost call, with nesting back at 0, prints the closing
        /// parenthesis.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // HourComponent
            IfcType.DebugType(hourComponent, ref ds.firstAttrib);
            // MinuteComponent
            IfcType.DebugType(minuteComponent, ref ds.firstAttrib);
            // SecondComponent
            IfcType.DebugType(secondComponent, ref ds.firstAttrib);
            // Zone
            DebugIfcId(zone, ref ds.firstAttrib);
            // DaylightSavingOffset
            IfcType.DebugType(daylightSavingOffset, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCLOCALTIME";
        }
        
        public IfcHourInDay HourComponent {
            get { return hourComponent; }
        }
        public IfcMinuteInHour MinuteComponent {
            get { return minuteComponent; }
        }
        public IfcSecondInMinute SecondComponent {
            get { return secondComponent; }
        }
        public IfcId Zone {
            get { return zone; }
        }
        /// <summary>
        /// Returns null when no zone id was read. It also returns null when the entity found is not
        /// an IfcCoordinatedUniversalTimeOffset, because the cast uses as.
        /// </summary>
        public IfcCoordinatedUniversalTimeOffset GetZone()
        {
            if (zone != null) {
                return ifcDB.GetEntity(zone.DbId) as IfcCoordinatedUniversalTimeOffset;
            }
            return null;
        }
        public IfcDaylightSavingHour DaylightSavingOffset {
            get { return daylightSavingOffset; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
                hourComponent = new IfcHourInDay(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                minuteComponent = new IfcMinuteInHour(attr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                secondComponent = new IfcSecondInMinute(attr);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref zone);
            // Only the last attribute switches to the comma-or-paren delimiter. It does so only at
            // nesting 0, when no derived reader has raised it, so the offset may have to close the
            // record.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                daylightSavingOffset = new IfcDaylightSavingHour(attr);
        }
        public IfcLocalTime() {
        }
    }
}
