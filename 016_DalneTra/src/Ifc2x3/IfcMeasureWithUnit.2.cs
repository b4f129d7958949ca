/*
 * Pairs a value with its unit. Both attributes are select types. ReadStep reads each one as either
 * an entity id or a named type into an IfcBase and wraps it in IfcValue or IfcUnit, and DoDebug
 * prints both through DebugSelect.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMeasureWithUnit
    // ValueComponent : IfcValue
    // UnitComponent : IfcUnit

    public class IfcMeasureWithUnit : IfcEntity
    {
        private IfcValue valueComponent;
        private IfcUnit unitComponent;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            
            DebugSelect(valueComponent, ref ds.firstAttrib);
            DebugSelect(unitComponent, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMEASUREWITHUNIT";
        }

        // ATTRIBUTES

        public IfcValue ValueComponent
        {
            get { return valueComponent; }
        }

        public IfcUnit UnitComponent
        {
            get { return unitComponent; }
        }

        // IfcMeasureWithUnit

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            IfcBase selObj;
            // If the required value cannot be read, no wrapper is created and valueComponent stays
            // unset; the unit is still read next.
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, d, out selObj))
                valueComponent = new IfcValue(selObj);
            
            // The unit closes the attribute list, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, d, out selObj))
                unitComponent = new IfcUnit(selObj);
        }

    }
}
