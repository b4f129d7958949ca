/*
 * Holds the properties of a reinforcement bar: cross-section area, steel grade, surface kind,
 * effective depth, nominal diameter and count. It derives directly from IfcEntity, so ReadStep
 * parses all six attributes from the start of the record with no base call, while DoDebug lets the
 * base print first. The first two attributes are required and the other four are optional.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcReinforcementBarProperties : IfcEntity
    {
        private IfcAreaMeasure totalCrossSectionArea;
        private IfcLabel steelGrade;
        private IfcReinforcingBarSurfaceEnum barSurface;
        private IfcLengthMeasure effectiveDepth;
        private IfcPositiveLengthMeasure nominalBarDiameter;
        private IfcCountMeasure barCount;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(totalCrossSectionArea, ref ds.firstAttrib);
            DebugType(steelGrade, ref ds.firstAttrib);
            // If no value was read, the name of the zero member is printed, or the number 0 if no
            // member has that value.
            DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
            DebugType(effectiveDepth, ref ds.firstAttrib);
            DebugType(nominalBarDiameter, ref ds.firstAttrib);
            DebugType(barCount, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREINFORCEMENTBARPROPERTIES";
        }

        public IfcAreaMeasure TotalCrossSectionArea { get { return totalCrossSectionArea; } }
        public IfcLabel SteelGrade { get { return steelGrade; } }
        public IfcReinforcingBarSurfaceEnum BarSurface { get { return barSurface; } }
        public IfcLengthMeasure EffectiveDepth { get { return effectiveDepth; } }
        public IfcPositiveLengthMeasure NominalBarDiameter { get { return nominalBarDiameter; } }
        public IfcCountMeasure BarCount { get { return barCount; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            var d = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                totalCrossSectionArea = new IfcAreaMeasure(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                steelGrade = new IfcLabel(value);
            }
            // An optional enum: when it is absent, barSurface keeps its initial value; when the
            // token is unknown, TryParse leaves it at the enum's zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d,
                out value))
            {
                System.Enum.TryParse(value, out barSurface);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out value))
            {
                effectiveDepth = new IfcLengthMeasure(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out value))
            {
                nominalBarDiameter = new IfcPositiveLengthMeasure(value);
            }
            // BarCount is the last attribute; at nesting 0 it closes the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out value))
            {
                barCount = new IfcCountMeasure(value);
            }
        }
    }
}
