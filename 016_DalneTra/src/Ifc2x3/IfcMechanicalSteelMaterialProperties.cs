/*
 * Extends the mechanical material properties with steel-specific stresses, strains, a hardening
 * modulus and a set of relaxation references. Reading and debug printing both run the base class
 * first with the nesting counter raised, then handle the seven attributes of this class in schema
 * order. The relaxations are held as ids and are not resolved here. Because this class adds
 * attributes after the inherited thermal expansion coefficient, its raised nesting keeps the base
 * from closing the record.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMechanicalSteelMaterialProperties : IfcMechanicalMaterialProperties
    {
        private IfcPressureMeasure yieldStress;
        private IfcPressureMeasure ultimateStress;
        private IfcPositiveRatioMeasure ultimateStrain;
        private IfcModulusOfElasticityMeasure hardeningModule;
        private IfcPressureMeasure proportionalStress;
        private IfcPositiveRatioMeasure plasticStrain;
        /// <summary>
        /// Holds entity ids of the relaxation records. It is created only when the file contains a
        /// list for this attribute; otherwise it stays unassigned.
        /// </summary>
        private SetOf_IfcRelaxation_1_n relaxations;

        /// <summary>
        /// Scalar attributes share ds.firstAttrib with the base output. The relaxation list uses
        /// its own firstLine flag, so its items are separated independently, and it is closed with
        /// a parenthesis only when DebugListOpen reports that it opened the list.
        /// </summary>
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
            bool firstLine = true;
            if (IfcEntity.DebugListOpen(Relaxations, ref ds.firstAttrib))
            {
                foreach (IfcId item in Relaxations)
                    DebugIfcId(item, ref firstLine);
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMECHANICALSTEELMATERIALPROPERTIES"; }
        #region Getter_Setter
        public IfcPressureMeasure YieldStress { 
            get { return yieldStress; } 
        }

        public IfcPressureMeasure UltimateStress {
            get { return ultimateStress; }
        }

        public IfcPositiveRatioMeasure UltimateStrain {
            get { return ultimateStrain; } 
        }

        public IfcModulusOfElasticityMeasure HardeningModule {
            get { return hardeningModule; } 
        }

        public IfcPressureMeasure ProportionalStress {
            get { return proportionalStress; } 
        }

        public IfcPositiveRatioMeasure PlasticStrain {
            get { return plasticStrain; }
        }

        public SetOf_IfcRelaxation_1_n Relaxations {
            get { return relaxations; }
        }

        #endregion Getter_Setter

        /// <summary>
        /// Raising nesting before base.ReadStep keeps the inherited reader from switching to
        /// KommaParen, because thermalExpansionCoefficient is no longer the last attribute once
        /// this class adds more.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string str;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                yieldStress = new IfcPressureMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                ultimateStress = new IfcPressureMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                ultimateStrain = new IfcPositiveRatioMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                hardeningModule = new IfcModulusOfElasticityMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                proportionalStress = new IfcPressureMeasure(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
                plasticStrain = new IfcPositiveRatioMeasure(str);
            // Relaxations is the final attribute of this class, so only the list terminator
            // switches to KommaParen when no subclass is reading.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // An absent optional list leaves relaxations unassigned. A present list starts a fresh
            // set each time ReadStep runs.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                relaxations = new SetOf_IfcRelaxation_1_n();
                bool complete = false;
                while (!complete)
                {
                    IfcId relaxationId;
                    // Items inside the list always use KommaParen, because each item ends either
                    // with a comma or with the list's closing parenthesis. ReadIfcId sets complete
                    // when the list ends, and items it reports as not read are skipped.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out relaxationId, ref complete))
                        relaxations.Add(relaxationId);
                }
                // Consumes the delimiter after the list: a comma when a subclass continues the
                // record, KommaParen when the record ends here.
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
