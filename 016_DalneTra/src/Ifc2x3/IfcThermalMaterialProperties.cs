using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// IfcThermalMaterialProperties
    /// Definition from IAI: The thermal material properties of a material or material layer describe the thermal material properties of a material that can be assigned to an IfcMaterial or IfcMaterialLayer.
    /// </summary>
    public class IfcThermalMaterialProperties : IfcMaterialProperties
    {
        private IfcSpecificHeatCapacityMeasure specificHeatCapacity; // IfcSpecificHeatCapacityMeasure OPTIONAL
        private IfcThermodynamicTemperatureMeasure boilingPoint; // IfcThermodynamicTemperatureMeasure OPTIONAL
        private IfcThermodynamicTemperatureMeasure freezingPoint; // IfcThermodynamicTemperatureMeasure OPTIONAL
        private IfcThermalConductivityMeasure thermalConductivity; // IfcThermalConductivityMeasure OPTIONAL
        #region Attribut properties

        #endregion

        #region Inverse properties

        #endregion

        #region Base functions

        /// <summary>
        /// DoDebug
        /// </summary>
        /// <param name="ds"></param>
        public override void DoDebug(ref DebugStruct ds)
        {
            // The nesting increment tells the base class it is not the outermost writer, so it
            // does not print the closing line itself.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(specificHeatCapacity, ref ds.firstAttrib);
            IfcType.DebugType(boilingPoint, ref ds.firstAttrib);
            IfcType.DebugType(freezingPoint, ref ds.firstAttrib);
            IfcType.DebugType(thermalConductivity, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// TypeString
        /// </summary>
        /// <returns></returns>
        public override string TypeString()
        {
            return "IFCTHERMALMATERIALPROPERTIES";
        }
        #endregion

        #region Properties
        /// <summary>
        /// SpecificHeatCapacity
        /// Definition from IAI: Capacity of the material to absorb heat per unit mass.
        /// </summary>
        /// <returns></returns>
        public IfcSpecificHeatCapacityMeasure SpecificHeatCapacity
        {
            get
            {
                return specificHeatCapacity;
            }
        }
        /// <summary>
        /// BoilingPoint
        /// Definition from IAI: Temperature at which material begins to boil.
        /// </summary>
        /// <returns></returns>
        public IfcThermodynamicTemperatureMeasure BoilingPoint
        {
            get
            {
                return boilingPoint;
            }
        }
        /// <summary>
        /// FreezingPoint
        /// Definition from IAI: Temperature at which material begins to freeze.
        /// </summary>
        /// <returns></returns>
        public IfcThermodynamicTemperatureMeasure FreezingPoint
        {
            get
            {
                return freezingPoint;
            }
        }
        /// <summary>
        /// ThermalConductivity
        /// Definition from IAI: The coefficient of how well heat is conducted through the material or layer in the material.
        /// </summary>
        /// <returns></returns>
        public IfcThermalConductivityMeasure ThermalConductivity
        {
            get
            {
                return thermalConductivity;
            }
        }
        #endregion

        #region FromStep
        /// <summary>
        /// ReadStep
        /// </summary>
        /// <param name="rs"></param>
        public override void ReadStep(IfcReadStruct rs)
        {
            // Base attributes come first in the record, so the base must read them before the four
            // own attributes; raising nesting stops it from treating its last attribute as the end
            // of the entity.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The first three attributes are always followed by another one, so they end with a
            // comma only.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string atString))
            {
                specificHeatCapacity = new IfcSpecificHeatCapacityMeasure(atString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                boilingPoint = new IfcThermodynamicTemperatureMeasure(atString);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                freezingPoint = new IfcThermodynamicTemperatureMeasure(atString);
            }
            // Only the last attribute switches to KommaParen, and only when this class is the
            // outermost reader; a subclass leaves nesting above zero so that more attributes can
            // follow.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            // All four measures are optional; an omitted value leaves its field null, and
            // DebugType receives that null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out atString))
            {
                thermalConductivity = new IfcThermalConductivityMeasure(atString);
            }
        }
        #endregion
    }
}
