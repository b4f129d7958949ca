/*
 * Stores the five optional mechanical measures of a material-properties record. ReadStep reads
 * them from a STEP record after the inherited attributes, and DoDebug prints them after the
 * inherited ones. Both methods raise a shared nesting counter around the base call, so only the
 * outermost call on an object sees zero and closes the record. Subclasses extend this by calling
 * these methods with the counter already raised.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMechanicalMaterialProperties : IfcMaterialProperties
    {
        private IfcDynamicViscosityMeasure dynamicViscosity;
        private IfcModulusOfElasticityMeasure youngModulus;
        private IfcModulusOfElasticityMeasure shearModulus;
        private IfcPositiveRatioMeasure poissonRatio;
        private IfcThermalExpansionCoefficientMeasure thermalExpansionCoefficient;

        /// <summary>
        /// Prints the inherited attributes first, then the five measures in declaration order,
        /// passing the same firstAttrib flag through every level. The closing parenthesis and line
        /// break are written only when nesting is back at zero, that is, by the most derived class.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(dynamicViscosity, ref ds.firstAttrib);
            IfcType.DebugType(youngModulus, ref ds.firstAttrib);
            IfcType.DebugType(shearModulus, ref ds.firstAttrib);
            IfcType.DebugType(poissonRatio, ref ds.firstAttrib);
            IfcType.DebugType(thermalExpansionCoefficient, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMECHANICALMATERIALPROPERTIES"; }
        #region Getter_Setter
        public IfcDynamicViscosityMeasure DynamicViscosity { 
            get { return dynamicViscosity; } 
        }

        public IfcModulusOfElasticityMeasure YoungModulus {
            get { return youngModulus; }
        }

        public IfcModulusOfElasticityMeasure ShearModulus {
            get { return shearModulus; } 
        }

        public IfcPositiveRatioMeasure PoissonRatio {
            get { return poissonRatio; } 
        }

        public IfcThermalExpansionCoefficientMeasure ThermalExpansionCoefficient {
            get { return thermalExpansionCoefficient; } 
        }
        #endregion Getter_Setter

        /// <summary>
        /// Each of the five measures is optional. When the reader returns false for one, that field
        /// keeps its default value and reading moves on to the next attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string str;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                dynamicViscosity = new IfcDynamicViscosityMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                youngModulus = new IfcModulusOfElasticityMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                shearModulus = new IfcModulusOfElasticityMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                poissonRatio = new IfcPositiveRatioMeasure(str);
            // When this class is the most derived one, thermalExpansionCoefficient is the record's
            // last attribute, so it is read with KommaParen instead of Komma. Called from a
            // subclass, nesting is above zero and Komma is kept so the subclass's attributes can
            // follow.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                thermalExpansionCoefficient = new IfcThermalExpansionCoefficientMeasure(str);
        }
    }
}
