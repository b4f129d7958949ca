/*
 * Holds a structural result group entity read from a STEP record, adding an analysis theory enum,
 * an optional load group reference and a linearity flag to the inherited group data. ReadStep
 * fills the fields after the base class has consumed its own attributes, and DoDebug prints them
 * in the same order after the base output. TransferData sends the theory and linearity values
 * after the inherited ones. The load group is kept as an IfcId and resolved through ifcDB only
 * when GetResultForLoadGroup is called.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStructuralResultGroup : IfcGroup
    {
        /// <summary>
        /// Stays at the enum's default of zero when the STEP value is missing or Enum.TryParse
        /// matches no member name.
        /// </summary>
        private DalneTra.Ifc2x3.Enums.IfcAnalysisTheoryTypeEnum theoryType;
        private IfcId resultForLoadGroup;
        private IfcBoolean isLinear;

        /// <summary>
        /// The nesting counter is raised around the base call so the base class skips its closing
        /// parenthesis; only the outermost call, back at nesting zero, prints it after this class's
        /// attributes.
        /// </summary>
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(theoryType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(resultForLoadGroup, ref ds.firstAttrib);
            Core.IfcType.DebugType(isLinear, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALRESULTGROUP";
        }

        public DalneTra.Ifc2x3.Enums.IfcAnalysisTheoryTypeEnum TheoryType
        {
            get
            {
                return this.theoryType;
            }
        }

        public IfcId ResultForLoadGroup
        {
            get
            {
                return this.resultForLoadGroup;
            }
        }

        /// <summary>
        /// Looks the stored id up in ifcDB; the as cast yields null when the entity found is not a
        /// structural load group, just as an unset reference does.
        /// </summary>
        public IfcStructuralLoadGroup GetResultForLoadGroup()
        {
            if (this.resultForLoadGroup != null)
                return ifcDB.GetEntity(this.resultForLoadGroup.DbId) as IfcStructuralLoadGroup;
            else
                return null;
        }

        public IfcBoolean IsLinear
        {
            get
            {
                return this.isLinear;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string attrib;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out attrib)) System.Enum.TryParse(attrib, out this.theoryType);
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delimiter, ref this.resultForLoadGroup);

            // Only the most derived class reads its final attribute with KommaParen, which also
            // takes the record's closing parenthesis; when a subclass is reading, nesting is above
            // zero and a plain comma follows instead.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out attrib)) this.isLinear = new IfcBoolean(attrib);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // At top level EntityBegin decides whether the entity is sent at all, and a false
            // return skips every attribute; nested calls from subclasses skip this check.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // When the transfer ignores unset enums, a theory type of zero, which is also what a
            // failed parse leaves, is not sent.
            if (!ts.IgnoreEnumsNotSet() || (this.theoryType != 0)) ts.AddEnum("TheoryType", this.theoryType.ToString("G"));
            TypeTransferData(ts, this.isLinear, "IsLinear");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
