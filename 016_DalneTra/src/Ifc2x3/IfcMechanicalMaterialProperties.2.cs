/*
 * Mechanical material properties: five optional numeric values read after the material reference
 * of IfcMaterialProperties. ReadStep raises the reader nesting around the base read, then reads
 * the five values in schema order, with a comma after each value except the last. DoDebug prints
 * them after the base attributes. IfcMechanicalConcreteMaterialProperties and
 * IfcMechanicalSteelMaterialProperties derive from this class and raise nesting in turn before
 * calling this ReadStep.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMechanicalMaterialProperties
    //
    // ATTRIBUTES
    // DynamicViscosity : OPTIONAL IfcDynamicViscosityMeasure
    // YoungModulus : OPTIONAL IfcModulusOfElasticityMeasure
    // ShearModulus : OPTIONAL IfcModulusOfElasticityMeasure
    // PoissonRatio : OPTIONAL IfcPositiveRatioMeasure
    // ThermalExpansionCoefficient : OPTIONAL IfcThermalExpansionCoefficientMeasure

    public class IfcMechanicalMaterialProperties : IfcMaterialProperties
    {
        private IfcDynamicViscosityMeasure dynamicViscosity;
        private IfcModulusOfElasticityMeasure youngModulus;
        private IfcModulusOfElasticityMeasure shearModulus;
        private IfcPositiveRatioMeasure poissonRatio;
        private IfcThermalExpansionCoefficientMeasure thermalExpansionCoefficient;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raised nesting keeps the base from ending the debug line, since five more attributes
            // follow.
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

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMECHANICALMATERIALPROPERTIES";
        }

        // ATTRIBUTES

        public IfcDynamicViscosityMeasure DynamicViscosity
        {
            get { return dynamicViscosity; }
        }
        public IfcModulusOfElasticityMeasure YoungModulus
        {
            get { return youngModulus; }
        }
        public IfcModulusOfElasticityMeasure ShearModulus
        {
            get { return shearModulus; }
        }
        public IfcPositiveRatioMeasure PoissonRatio
        {
            get { return poissonRatio; }
        }
        public IfcThermalExpansionCoefficientMeasure ThermalExpansionCoefficient
        {
            get { return thermalExpansionCoefficient; }
        }

        // IfcMechanicalMaterialProperties

        public override void ReadStep(IfcReadStruct rs)
        {
            // The material reference is no longer the last attribute, so the base must read it
            // with a comma; raising nesting makes it do so.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            // Each optional value is assigned only when ReadNextAttrib returns true, so an omitted
            // value leaves its field unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                dynamicViscosity = new IfcDynamicViscosityMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                youngModulus = new IfcModulusOfElasticityMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                    shearModulus = new IfcModulusOfElasticityMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                poissonRatio = new IfcPositiveRatioMeasure(s);
            // When a subclass has raised nesting, more attributes follow the thermal expansion
            // coefficient, and it keeps the comma delimiter.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                thermalExpansionCoefficient = new IfcThermalExpansionCoefficientMeasure(s);

        }
    }
}
