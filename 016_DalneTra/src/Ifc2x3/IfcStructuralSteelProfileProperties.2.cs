/*
 * Holds steel profile properties read from STEP: two shear areas and two plastic shape factors,
 * appended to the inherited structural profile attributes. ReadStep parses the four optional
 * values in record order after the base class, and DoDebug prints them in that same order, so the
 * field order in both methods has to match the record layout.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcStructuralSteelProfileProperties : IfcStructuralProfileProperties
    {
        /// <summary>
        /// Each of the four measures stays null when its optional STEP value is absent, because the
        /// constructors only run when ReadNextAttrib returns true.
        /// </summary>
        private IfcAreaMeasure shearAreaZ;
        private IfcAreaMeasure shearAreaY;
        private IfcPositiveRatioMeasure plasticShapeFactorY;
        private IfcPositiveRatioMeasure plasticShapeFactorZ;

        /// <summary>
        /// Base attributes print first with nesting raised, so only the outermost call writes the
        /// closing parenthesis.
        /// </summary>
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(this.shearAreaZ, ref ds.firstAttrib);
            Core.IfcType.DebugType(this.shearAreaY, ref ds.firstAttrib);
            Core.IfcType.DebugType(this.plasticShapeFactorY, ref ds.firstAttrib);
            Core.IfcType.DebugType(this.plasticShapeFactorZ, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALSTEELPROFILEPROPERTIES";
        }

        public IfcAreaMeasure ShearAreaZ
        {
            get
            {
                return this.shearAreaZ;
            }
        }

        public IfcAreaMeasure ShearAreaY
        {
            get
            {
                return this.shearAreaY;
            }
        }

        public IfcPositiveRatioMeasure PlasticShapeFactorY
        {
            get
            {
                return this.plasticShapeFactorY;
            }
        }

        public IfcPositiveRatioMeasure PlasticShapeFactorZ
        {
            get
            {
                return this.plasticShapeFactorZ;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string attrib;
            // Shear areas come Z then Y, while plastic shape factors come Y then Z; the reads
            // follow that record order, not an axis order.
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.shearAreaZ = new IfcAreaMeasure(attrib);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.shearAreaY = new IfcAreaMeasure(attrib);
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.plasticShapeFactorY = new IfcPositiveRatioMeasure(attrib);

            // Only at nesting zero does the last read switch to KommaParen, which takes the
            // record's closing parenthesis; a subclass reading further attributes keeps the comma.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.plasticShapeFactorZ = new IfcPositiveRatioMeasure(attrib);
        }

    }
}
