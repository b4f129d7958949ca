/*
 * Holds a curve trimmed from another curve. It stores a reference to the basis curve, two sets of
 * trimming selects, a sense-agreement flag and a trimming-preference enum. ReadStep reads them in
 * that order after the bounded-curve base attributes. GetBasisCurve resolves the reference through
 * ifcDB to the curve entity. DoDebug prints each trim set as its own parenthesised list, after the
 * inherited attributes.
 */
namespace DalneTra.Ifc4
{
    public class IfcTrimmedCurve : IfcBoundedCurve
    {
        /// <summary>
        /// A reference to another entity, kept as an IfcId rather than as the curve itself.
        /// </summary>
        private IfcId basisCurve = null;
        /// <summary>
        /// Each element is either an entity reference or a named typed value, as returned by
        /// ReadIfcIdOrNamedType.
        /// </summary>
        private SetOf_IfcTrimmingSelect_1_2 trim1 = null;
        private SetOf_IfcTrimmingSelect_1_2 trim2 = null;
        private IfcBoolean senseAgreement;
        /// <summary>
        /// Zero until ReadStep stores a parsed name; Enum.TryParse also writes zero on a name it
        /// rejects.
        /// </summary>
        private Enums.IfcTrimmingPreference masterRepresentation;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisCurve, ref ds.firstAttrib);

            // Reset for each set, so each list starts its first element without a comma.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(Trim1, ref ds.firstAttrib))
            {
                foreach (var trim in Trim1)
                    DebugSelect(trim, ref firstAttrib);
                Console.Write(")");
            }

            firstAttrib = true;
            if (IfcEntity.DebugListOpen(Trim2, ref ds.firstAttrib))
            {
                foreach (var trim in Trim2)
                    DebugSelect(trim, ref firstAttrib);
                Console.Write(")");
            }

            IfcType.DebugType(senseAgreement, ref ds.firstAttrib);
            IfcEntity.DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTRIMMEDCURVE";
        }

        public IfcId BasisCurve => basisCurve;

        /// <summary>
        /// Looks up basisCurve.DbId in ifcDB. The `as` cast returns null when the entity found is
        /// not an IfcCurve, and null is also returned when no reference was read.
        /// </summary>
        public IfcCurve? GetBasisCurve()
        {
            if (basisCurve != null) 
                return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
            return null;
        }

        public SetOf_IfcTrimmingSelect_1_2 Trim1 => trim1;
        public SetOf_IfcTrimmingSelect_1_2 Trim2 => trim2;
        public IfcBoolean SenseAgreement => senseAgreement;
        public Enums.IfcTrimmingPreference MasterRepresentation => masterRepresentation;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // Required reference; the result is stored in basisCurve through the ref parameter.
            IfcEntity.ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref basisCurve);

            IfcBase ifcType;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                trim1 = new SetOf_IfcTrimmingSelect_1_2();
                bool done = false;
                while (!done)
                {
                    // Each element is wrapped in IfcTrimmingSelect; done is set by the reader when
                    // the set's closing parenthesis is reached.
                    if (ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out ifcType, ref done))
                        trim1.Add(new IfcTrimmingSelect(ifcType));
                }
                rs.reader.ReadListEnd(delimiter);
            }

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                trim2 = new SetOf_IfcTrimmingSelect_1_2();
                bool done = false;
                while (!done)
                {
                    if (ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out ifcType, ref done))
                        trim2.Add(new IfcTrimmingSelect(ifcType));
                }
                rs.reader.ReadListEnd(delimiter);
            }

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string tempStr))
                senseAgreement = new IfcBoolean(tempStr);

            // MasterRepresentation is the final attribute, so it takes KommaParen only when this
            // class is the outermost being read.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out tempStr))
                Enum.TryParse(tempStr, out masterRepresentation);
        }
    }
}
