/*
 * Holds the water-related attributes of a material property entity, reads them from a STEP record
 * and prints them for debugging. ReadStep and DoDebug each let the base class handle the inherited
 * attributes first. They then handle the seven attributes of this class in one fixed order, so the
 * record's positional layout is the base attributes followed by these. The shared nesting counter
 * tells each level whether it is the outermost call, and only the outermost call closes the
 * record.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3;
    using DalneTra.Ifc2x3.Enums;
    // ENTITY IfcWaterProperties

    public class IfcWaterProperties : IfcMaterialProperties
    {

        /// <summary>
        /// ReadStep assigns each attribute field only when ReadNextAttrib returns true, so an
        /// omitted STEP value leaves that field unassigned.
        /// </summary>
        private IfcBoolean isPotable;
        private IfcIonConcentrationMeasure hardness;
        private IfcIonConcentrationMeasure alkalinityConcentration;
        private IfcIonConcentrationMeasure acidityConcentration;
        private IfcNormalisedRatioMeasure impuritiesContent;
        private IfcPHMeasure pHLevel;
        private IfcNormalisedRatioMeasure dissolvedSolidsContent;


        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call makes the base see a nonzero level, so it
            // prints its attributes without closing the parenthesis. Only this outermost level
            // writes the closing parenthesis, after all attributes.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            // The order must follow the STEP attribute order. firstAttrib is passed by ref through
            // every call, so each call sees the state left by the previous one, including the
            // base's.
            IfcType.DebugType(isPotable, ref ds.firstAttrib);
            IfcType.DebugType(hardness, ref ds.firstAttrib);
            IfcType.DebugType(alkalinityConcentration, ref ds.firstAttrib);
            IfcType.DebugType(acidityConcentration, ref ds.firstAttrib);
            IfcType.DebugType(impuritiesContent, ref ds.firstAttrib);
            IfcType.DebugType(pHLevel, ref ds.firstAttrib);
            IfcType.DebugType(dissolvedSolidsContent, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCWATERPROPERTIES";
        }

        public IfcBoolean IsPotable { get { return isPotable; } }

        public IfcIonConcentrationMeasure Hardness { get { return hardness; } }

        public IfcIonConcentrationMeasure AlkalinityConcentration { get { return alkalinityConcentration; } }

        public IfcIonConcentrationMeasure AcidityConcentration { get { return acidityConcentration; } }

        public IfcNormalisedRatioMeasure ImpuritiesContent { get { return impuritiesContent; } }

        public IfcPHMeasure PHLevel { get { return pHLevel; } }

        public IfcNormalisedRatioMeasure DissolvedSolidsContent { get { return dissolvedSolidsContent; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads the inherited attributes first. Raising nesting during that call
            // keeps the base from treating its last attribute as the end of the record.
            rs.reader.nesting++; base.ReadStep(rs); rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string ret;

            // Every attribute of this class is optional. When ReadNextAttrib returns false for an
            // omitted value, the field is left unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) isPotable = new IfcBoolean(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) hardness = new IfcIonConcentrationMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) alkalinityConcentration = new IfcIonConcentrationMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) acidityConcentration = new IfcIonConcentrationMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) impuritiesContent = new IfcNormalisedRatioMeasure(ret);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) pHLevel = new IfcPHMeasure(ret);
            // Only the last attribute of the outermost entity uses KommaParen, because a closing
            // parenthesis follows it instead of a comma. When this class is read as the base of
            // another entity, nesting is above zero and the plain comma is kept.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out ret)) dissolvedSolidsContent = new IfcNormalisedRatioMeasure(ret);


        }

    }
}
