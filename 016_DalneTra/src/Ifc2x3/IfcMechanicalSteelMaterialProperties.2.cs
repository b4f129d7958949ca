/*
 * Steel material properties: six optional stress, strain and modulus values plus an optional set
 * of relaxation references, read after all attributes of IfcMechanicalMaterialProperties and
 * IfcMaterialProperties. ReadStep reads the inherited attributes with nesting raised, then the six
 * scalar values, then the relaxation list, which is the last attribute. DoDebug prints them in the
 * same order, with the relaxation ids inside their own parentheses. Relaxations are held as ids,
 * not as loaded entities.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMechanicalSteelMaterialProperties
    //
    // ENTITY TYPES
    // YieldStress : OPTIONAL  IfcPressureMeasure
    // UltimateStress : OPTIONAL  IfcPressureMeasure
    // UltimateStrain : OPTIONAL  IfcPositiveRatioMeasure
    // HardeningModule : OPTIONAL  IfcModulusOfElasticityMeasure
    // ProportionalStress : OPTIONAL  IfcPressureMeasure
    // PlasticStrain : OPTIONAL  IfcPositiveRatioMeasure
    // Relaxations : OPTIONAL SET OF IfcRelaxation

    public class IfcMechanicalSteelMaterialProperties : IfcMechanicalMaterialProperties
    {
        private IfcPressureMeasure yieldStress;
        private IfcPressureMeasure ultimateStress;
        private IfcPositiveRatioMeasure ultimateStrain;
        private IfcModulusOfElasticityMeasure hardeningModule;
        private IfcPressureMeasure proportionalStress;
        private IfcPositiveRatioMeasure plasticStrain;
        /// <summary>
        /// Stays null when the input has no relaxation list; it is created in ReadStep only when
        /// the list opens.
        /// </summary>
        private SetOf_IfcRelaxation_1_n relaxations;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(yieldStress, ref ds.firstAttrib);
            IfcType.DebugType(ultimateStress, ref ds.firstAttrib);
            IfcType.DebugType(ultimateStrain, ref ds.firstAttrib);
            IfcType.DebugType(hardeningModule, ref ds.firstAttrib);
            IfcType.DebugType(proportionalStress, ref ds.firstAttrib);
            IfcType.DebugType(plasticStrain, ref ds.firstAttrib);
            bool firstAttrib = true;
            // List items use a local first flag so their commas start fresh inside the
            // parentheses, separate from the attribute separators tracked in ds.
            if (DebugListOpen(Relaxations, ref ds.firstAttrib))
            {
                foreach (IfcId r in Relaxations)
                    DebugIfcId(r, ref firstAttrib);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMECHANICALSTEELMATERIALPROPERTIES";
        }

        // ATTRIBUTES

        public IfcPressureMeasure YieldStress
        {
            get { return yieldStress; }
        }

        public IfcPressureMeasure UltimateStress
        {
            get { return ultimateStress; }
        }

        public IfcPositiveRatioMeasure UltimateStrain
        {
            get { return ultimateStrain;}
        }

        public IfcModulusOfElasticityMeasure HardeningModule
        {
            get { return hardeningModule; }
        }

        public IfcPressureMeasure ProportionalStress
        {
            get { return proportionalStress; }
        }
       
        public IfcPositiveRatioMeasure PlasticStrain
        {
            get { return plasticStrain; }
        }
        
        public SetOf_IfcRelaxation_1_n Relaxations
        {
            get { return relaxations; }
        }

        // IfcMechanicalSteelMaterialProperties

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting goes up around the base read so the inherited last attribute, the thermal
            // expansion coefficient, is read with a comma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            // The six scalar attributes are optional; each is built from the raw string only when
            // a value is present.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                yieldStress = new IfcPressureMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                ultimateStress =new IfcPressureMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                ultimateStrain = new IfcPositiveRatioMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                hardeningModule = new IfcModulusOfElasticityMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                proportionalStress = new IfcPressureMeasure(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                plasticStrain = new IfcPositiveRatioMeasure(s);
            // The relaxation list is the entity's last attribute, so at nesting 0 the delimiter
            // after it is KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            // Read as optional, so a missing list leaves relaxations null and skips the loop.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                relaxations = new SetOf_IfcRelaxation_1_n();

                bool open = false;
                while (!open)
                {
                    IfcId o;
                    // Reading stops once the reader sets open; items for which ReadIfcId returns
                    // false are skipped.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out o, ref open))
                        relaxations.Add(o);
                }
                rs.reader.ReadListEnd(d);
            }
        }
    }
}
