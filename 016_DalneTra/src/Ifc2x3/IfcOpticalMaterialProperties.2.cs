/*
 * Holds the nine optional optical ratios of a material and reads them from a STEP entity instance
 * and prints them for debugging. ReadStep first lets the IfcMaterialProperties base read its own
 * attributes, then reads these nine in declaration order, so the field order here must match the
 * attribute order in the STEP record. DoDebug prints in the same base-first order. A nesting
 * counter, kept on the reader or on the debug struct, tells each level whether it is the outermost
 * call, and only that call closes the record.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOpticalMaterialProperties : IfcMaterialProperties
    {
        
        /// <summary>
        /// Each of the nine measures stays null when its attribute is omitted, because ReadStep
        /// assigns a field only when ReadNextAttrib reports a value.
        /// </summary>
        private IfcPositiveRatioMeasure visibleTransmittance;  // optional
        
        private IfcPositiveRatioMeasure solarTransmittance;  // optional
        
        private IfcPositiveRatioMeasure thermalIrTransmittance;  // optional
        
        private IfcPositiveRatioMeasure thermalIrEmissivityBack;  // optional
        
        private IfcPositiveRatioMeasure thermalIrEmissivityFront;  // optional
        
        private IfcPositiveRatioMeasure visibleReflectanceBack;  // optional
        
        private IfcPositiveRatioMeasure visibleReflectanceFront;  // optional
        
        private IfcPositiveRatioMeasure solarReflectanceFront;  // optional
        
        private IfcPositiveRatioMeasure solarReflectanceBack;  // optional
        
        /// <summary>
        /// Prints the inherited attributes and then these nine through IfcType.DebugType, passing
        /// ds.firstAttrib by reference so the first-attribute state carries across the base call
        /// and every attribute here.
        /// </summary>
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call makes the base see a nonzero level, so it does
            // not write the closing parenthesis; lowering it afterwards restores this call's level
            // for the check at the end.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(visibleTransmittance, ref ds.firstAttrib);
            Core.IfcType.DebugType(solarTransmittance, ref ds.firstAttrib);
            Core.IfcType.DebugType(thermalIrTransmittance, ref ds.firstAttrib);
            Core.IfcType.DebugType(thermalIrEmissivityBack, ref ds.firstAttrib);
            Core.IfcType.DebugType(thermalIrEmissivityFront, ref ds.firstAttrib);
            Core.IfcType.DebugType(visibleReflectanceBack, ref ds.firstAttrib);
            Core.IfcType.DebugType(visibleReflectanceFront, ref ds.firstAttrib);
            Core.IfcType.DebugType(solarReflectanceFront, ref ds.firstAttrib);
            Core.IfcType.DebugType(solarReflectanceBack, ref ds.firstAttrib);
            
            // Zero here means no derived class called in, so this level ends the printed record.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCOPTICALMATERIALPROPERTIES";
        }

        /// <summary>
        /// Read-only accessors; in the shown code the values are assigned in ReadStep.
        /// </summary>
        public IfcPositiveRatioMeasure VisibleTransmittance { get { return visibleTransmittance; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure SolarTransmittance { get { return solarTransmittance; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure ThermalIrTransmittance { get { return thermalIrTransmittance; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure ThermalIrEmissivityBack { get { return thermalIrEmissivityBack; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure ThermalIrEmissivityFront { get { return thermalIrEmissivityFront; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure VisibleReflectanceBack { get { return visibleReflectanceBack; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure VisibleReflectanceFront { get { return visibleReflectanceFront; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure SolarReflectanceFront { get { return solarReflectanceFront; } /*optional : IfcPositiveRatioMeasure */ }

        public IfcPositiveRatioMeasure SolarReflectanceBack { get { return solarReflectanceBack; } /*optional : IfcPositiveRatioMeasure */ }

        /// <summary>
        /// Reads this class's attributes after the base class has consumed its own, so the reader
        /// must sit right after the inherited attributes when the first ReadNextAttrib runs.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Incrementing nesting makes the base class read its last attribute with plain Komma
            // instead of treating it as the end of the record; the decrement restores the count
            // for the check below.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string s;
            // An omitted optional value, written as $ in a STEP file, makes ReadNextAttrib return
            // false and leaves the field null.
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                visibleTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                solarTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrEmissivityBack = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrEmissivityFront = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                visibleReflectanceBack = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                visibleReflectanceFront = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                solarReflectanceFront = new IfcPositiveRatioMeasure(s);
            }
            // Only the last attribute of the outermost call switches to KommaParen, because in a
            // record such as IFCOPTICALMATERIALPROPERTIES(..., 0.8) the last value is followed by
            // the closing parenthesis rather than a comma. When a subclass is reading, nesting is
            // above zero and Komma is kept.
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                solarReflectanceBack = new IfcPositiveRatioMeasure(s);
            }
        }
    }
}
