/*
 * Pairs a value with its unit. Both are read as select attributes that may be either an entity id
 * or a named typed value, and are wrapped in IfcValue and IfcUnit. DoDebug prints both through
 * DebugSelect.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMeasureWithUnit : IfcEntity {
        
        private IfcValue valueComponent;
        private IfcUnit unitComponent;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ValueComponent
            DebugSelect(valueComponent, ref ds.firstAttrib);
            // UnitComponent
            DebugSelect(unitComponent, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMEASUREWITHUNIT";
        }
        
        public IfcValue ValueComponent {
            get { return valueComponent; }
        }
        public IfcUnit UnitComponent {
            get { return unitComponent; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            IfcBase entId;
            // If the reader returns nothing, the wrapper is not created and the field stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out entId))
                valueComponent = new IfcValue(entId);
            // The unit is the last attribute and may close the record at nesting 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out entId))
                unitComponent = new IfcUnit(entId);
        }
        public IfcMeasureWithUnit() {
        }
    }
}
