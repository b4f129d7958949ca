/*
 * Pairs a value with its unit, each stored as a select wrapper around the object
 * ReadNextIfcIdOrNamedType returns, and prints both for debugging.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMeasureWithUnit : IfcEntity
    {
        private IfcValue valueComponent;
        private IfcUnit unitComponent;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            //Value Component
            DebugSelect(valueComponent, ref ds.firstAttrib);
            // Unit Component
            DebugSelect(unitComponent, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMEASUREWITHUNIT"; }
        public IfcValue ValueComponent { get { return valueComponent; } }
        public IfcUnit UnitComponent { get { return unitComponent; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // ReadStep neither raises nesting nor calls the base, so both attributes are read from
            // the reader's current position with whatever nesting the caller left.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase b))
                valueComponent = new IfcValue(b);
            // At nesting 0 the unit is the record's last attribute and its delimiter is the
            // closing parenthesis.
            if(rs.reader.nesting == 0) // last index in list
                delimiter = RStepDelimiter.KommaParen;
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out b))
                unitComponent = new IfcUnit(b);
        }
    }
}
