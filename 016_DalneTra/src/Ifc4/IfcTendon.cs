/*
 * Keeps the predefined type and seven numeric measures of a tendon on top of
 * IfcReinforcingElement. ReadStep, DoDebug and TransferData handle them in the same fixed order
 * after the base attributes. The nesting counter decides which level closes the record, opens and
 * closes the transfer entity, and prints the final parenthesis. Every measure stays null unless
 * its attribute is present.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTendon
    /// </summary>
    public class IfcTendon : IfcReinforcingElement
    {
        /// <summary>
        /// Holds the enum's zero value when absent or unparsable. TransferData may then omit it.
        /// </summary>
        private IfcTendonTypeEnum predefinedType;
        private IfcPositiveLengthMeasure nominalDiameter;
        private IfcAreaMeasure crossSectionArea;
        private IfcForceMeasure tensionForce;
        private IfcPressureMeasure preStress;
        private IfcNormalisedRatioMeasure frictionCoefficient;
        private IfcPositiveLengthMeasure anchorageSlip;
        private IfcPositiveLengthMeasure minCurvatureRadius;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
            IfcType.DebugType(tensionForce, ref ds.firstAttrib);
            IfcType.DebugType(preStress, ref ds.firstAttrib);
            IfcType.DebugType(frictionCoefficient, ref ds.firstAttrib);
            IfcType.DebugType(anchorageSlip, ref ds.firstAttrib);
            IfcType.DebugType(minCurvatureRadius, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTENDON";
        }
        public IfcTendonTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
        public IfcPositiveLengthMeasure NominalDiameter
        {
            get { return nominalDiameter; }
        }
        public IfcAreaMeasure CrossSectionArea
        {
            get { return crossSectionArea; }
        }
        public IfcForceMeasure TensionForce
        {
            get { return tensionForce; }
        }
        public IfcPressureMeasure PreStress
        {
            get { return preStress; }
        }
        public IfcNormalisedRatioMeasure FrictionCoefficient
        {
            get { return frictionCoefficient; }
        }
        public IfcPositiveLengthMeasure AnchorageSlip
        {
            get { return anchorageSlip; }
        }
        public IfcPositiveLengthMeasure MinCurvatureRadius
        {
            get { return minCurvatureRadius; }
        }
        /// <summary>
        /// Raising nesting around the base call keeps IfcReinforcingElement from ending the record
        /// before the tendon attributes are read.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            String value;

            // The enum comes first among this class's attributes. TryParse writes the default
            // value on failure instead of throwing.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out value))
                Enum.TryParse(value, out predefinedType);

            // The measures are read in record position order, and each stays null when its
            // attribute is absent.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                nominalDiameter = new IfcPositiveLengthMeasure(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                crossSectionArea = new IfcAreaMeasure(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                tensionForce = new IfcForceMeasure(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                preStress = new IfcPressureMeasure(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                frictionCoefficient = new IfcNormalisedRatioMeasure(value);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                anchorageSlip = new IfcPositiveLengthMeasure(value);

            // minCurvatureRadius is the last attribute, so it takes the record-closing delimiter
            // only when IfcTendon is the outermost type.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out value))
                minCurvatureRadius = new IfcPositiveLengthMeasure(value);

        }
        public override void TransferData(IfcTransfer ts)
        {
            // Nested calls skip EntityBegin. If the outermost call is declined, no attributes,
            // attached data or entity end are written.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // When enums that are not set are ignored, the zero value is treated as not set and
            // left out.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTendonTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
            TypeTransferData(ts, tensionForce, "TensionForce");
            TypeTransferData(ts, preStress, "PreStress");
            TypeTransferData(ts, frictionCoefficient, "FrictionCoefficient");
            TypeTransferData(ts, anchorageSlip, "AnchorageSlip");
            TypeTransferData(ts, minCurvatureRadius, "MinCurvatureRadius");

            // Attached data and the entity end follow only after the base and this class have
            // added their attributes.
            if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }
}
