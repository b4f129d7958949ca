/*
 * Holds nine optional ratio measures describing a material's transmittance, emissivity and
 * reflectance. ReadStep lets the material-properties base read its attributes, then reads the nine
 * in a fixed order that must match the order in the STEP record. DoDebug prints them in that same
 * order after the base output. A value absent from the record leaves its field untouched, so the
 * matching property returns whatever the field held before.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOpticalMaterialProperties : IfcMaterialProperties
    {
        // ENTITY attributes
        IfcPositiveRatioMeasure visibleTransmittance;
        IfcPositiveRatioMeasure solarTransmittance;
        IfcPositiveRatioMeasure thermalIrTransmittance;
        IfcPositiveRatioMeasure thermalIrEmissivityBack;
        IfcPositiveRatioMeasure thermalIrEmissivityFront;
        IfcPositiveRatioMeasure visibleReflectanceBack;
        IfcPositiveRatioMeasure visibleReflectanceFront;
        IfcPositiveRatioMeasure solarReflectanceFront;
        IfcPositiveRatioMeasure solarReflectanceBack;

        /// <summary>
        /// The nine values follow the base output in the same order ReadStep reads them, so the
        /// printed list mirrors the record.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(visibleTransmittance, ref ds.firstAttrib);
            IfcType.DebugType(solarTransmittance, ref ds.firstAttrib);
            IfcType.DebugType(thermalIrTransmittance, ref ds.firstAttrib);
            IfcType.DebugType(thermalIrEmissivityBack, ref ds.firstAttrib);
            IfcType.DebugType(thermalIrEmissivityFront, ref ds.firstAttrib);
            IfcType.DebugType(visibleReflectanceBack, ref ds.firstAttrib);
            IfcType.DebugType(visibleReflectanceFront, ref ds.firstAttrib);
            IfcType.DebugType(solarReflectanceFront, ref ds.firstAttrib);
            IfcType.DebugType(solarReflectanceBack, ref ds.firstAttrib);
            // Only the outermost DoDebug call closes the record; inside a subclass call nesting is
            // above zero and the subclass prints its own attributes before closing.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCOPTICALMATERIALPROPERTIES"; }

        /// <summary>
        /// Each getter returns the stored measure as read; none goes through the database, because
        /// these are values and not references.
        /// </summary>
        public IfcPositiveRatioMeasure VisibleTransmittance { get { return visibleTransmittance; } }
        public IfcPositiveRatioMeasure SolarTransmittance { get { return solarTransmittance; } }
        public IfcPositiveRatioMeasure ThermalIrTransmittance { get { return thermalIrTransmittance; } }
        public IfcPositiveRatioMeasure ThermalIrEmissivityBack { get { return thermalIrEmissivityBack; } }
        public IfcPositiveRatioMeasure ThermalIrEmissivityFront { get { return thermalIrEmissivityFront; } }
        public IfcPositiveRatioMeasure VisibleReflectanceBack { get { return visibleReflectanceBack; } }
        public IfcPositiveRatioMeasure VisibleReflectanceFront { get { return visibleReflectanceFront; } }
        public IfcPositiveRatioMeasure SolarReflectanceFront { get { return solarReflectanceFront; } }
        public IfcPositiveRatioMeasure SolarReflectanceBack { get { return solarReflectanceBack; } }

        /// <summary>
        /// This must run after the base read has consumed its attributes, which the nesting bump
        /// around base.ReadStep arranges without letting the base close the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOpticalMaterialProperties 
               SUBTYPE OF (IfcMaterialProperties);
                  VisibleTransmittance            : OPTIONAL IfcPositiveRatioMeasure;
                  SolarTransmittance              : OPTIONAL IfcPositiveRatioMeasure;
                  ThermalIrTransmittance          : OPTIONAL IfcPositiveRatioMeasure;
                  ThermalIrEmissivityBack         : OPTIONAL IfcPositiveRatioMeasure;
                  ThermalIrEmissivityFront        : OPTIONAL IfcPositiveRatioMeasure;
                  VisibleReflectanceBack          : OPTIONAL IfcPositiveRatioMeasure;
                  VisibleReflectanceFront         : OPTIONAL IfcPositiveRatioMeasure;
                  SolarReflectanceFront           : OPTIONAL IfcPositiveRatioMeasure;
                  SolarReflectanceBack            : OPTIONAL IfcPositiveRatioMeasure;
            END_ENTITY;
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Every attribute here is read as Optional, so a missing value does not fail the read,
            // and the if-guards mean only values that were present replace a field.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string? s))
            {
                // For example, a record whose first own value is present and whose second is
                // absent sets visibleTransmittance and leaves solarTransmittance as it was.
                visibleTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                solarTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrTransmittance = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrEmissivityBack = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                thermalIrEmissivityFront = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                visibleReflectanceBack = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                visibleReflectanceFront = new IfcPositiveRatioMeasure(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                solarReflectanceFront = new IfcPositiveRatioMeasure(s);
            }
            // The switch comes before the ninth read because SolarReflectanceBack is the last
            // attribute: at nesting zero it is read with KommaParen, otherwise with Komma because
            // a subclass reads more after it.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                solarReflectanceBack = new IfcPositiveRatioMeasure(s);
            }
        }
    }
}
