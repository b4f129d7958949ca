/*
 * Models a trimmed curve read from a STEP file: a reference to its basis curve, two trimming sets,
 * a sense flag and a trimming preference. ReadStep first lets the base class consume the inherited
 * attributes and then reads these five in declared order, so the field order here must match the
 * attribute order in the file. DoDebug prints the same attributes to the console in the same
 * order. GetBasisCurve turns the stored id into an entity through the shared ifcDB.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTrimmedCurve : IfcBoundedCurve
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcId basisCurve;  // Definition from IfcTrimmedCurve
        /// <summary>
        /// First trimming set, read as a STEP list right after basisCurve. Each entry wraps
        /// whatever ReadIfcIdOrNamedType returned for that list position. The field is never
        /// assigned when ReadListBegin reports no list.
        /// </summary>
        private SetOf_IfcTrimmingSelect_1_2 trim1;  // Definition from IfcTrimmedCurve
        /// <summary>
        /// Second trimming set, read the same way immediately after trim1.
        /// </summary>
        private SetOf_IfcTrimmingSelect_1_2 trim2;  // Definition from IfcTrimmedCurve
        private IfcBoolean senseAgreement;  // Definition from IfcTrimmedCurve
        /// <summary>
        /// Parsed from the final attribute. A name that Enum.TryParse does not recognise leaves the
        /// enum's default value here.
        /// </summary>
        private IfcTrimmingPreference masterRepresentation;  // Definition from IfcTrimmedCurve
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call tells the base class it is not the outermost
            // level, so it does not write the closing parenthesis. Only the level that ends with
            // nesting back at 0 does that.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisCurve, ref ds.firstAttrib);

            // Here first tracks separators inside one list and is reset before the second list.
            // ds.firstAttrib tracks separators between attributes.
            bool first = true;
            if (DebugListOpen(Trim1, ref ds.firstAttrib))
            {
                foreach (IfcTrimmingSelect val in Trim1)
                {
                    DebugSelect(val, ref first);
                }
                // Closes the parenthesis that DebugListOpen opened; it is skipped whenever
                // DebugListOpen returns false.
                Console.Write(")");
            }

            first = true;
            if (DebugListOpen(Trim2, ref ds.firstAttrib))
            {
                foreach (IfcTrimmingSelect val in Trim2)
                {
                    DebugSelect(val, ref first);
                }
                Console.Write(")");
            }

            IfcType.DebugType(senseAgreement, ref ds.firstAttrib);
            // The enum is printed by its name, using format "G".
            DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCTRIMMEDCURVE";
        }

        #region Attribute properties (getter only)
        public IfcId BasisCurve { get { return basisCurve; } }
        public IfcCurve GetBasisCurve()
        {
            // A missing basisCurve gives null without any lookup. Otherwise the id is resolved
            // through ifcDB, and the as cast also yields null when the entity found is not an
            // IfcCurve.
            if (basisCurve != null)
                return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
            return null;
        }
        public SetOf_IfcTrimmingSelect_1_2 Trim1 { get { return trim1; } }
        public SetOf_IfcTrimmingSelect_1_2 Trim2 { get { return trim2; } }
        public IfcBoolean SenseAgreement { get { return senseAgreement; } }
        public IfcTrimmingPreference MasterRepresentation { get { return masterRepresentation; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // Attributes are consumed strictly in file order, so each read must follow the
            // previous one. basisCurve is the first attribute after the inherited ones.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);

            IfcBase bcSel;
            string step4List;


            // Each item is read with KommaParen because it may be followed by a comma or by the
            // list's closing parenthesis. ReadIfcIdOrNamedType sets last at the end of the list,
            // which stops the loop.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                trim1 = new SetOf_IfcTrimmingSelect_1_2();
                bool last = false;
                while (!last) // Read list items until list end is reached
                {
                    // Items are read as Optional, so a position that yields no value is skipped
                    // rather than added as an empty entry.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out bcSel, ref last))
                    {
                        trim1.Add(new IfcTrimmingSelect(bcSel));
                    }
                }
                // The list end is consumed with Komma because more attributes of this entity
                // follow.
                rs.reader.ReadListEnd(delim);
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                trim2 = new SetOf_IfcTrimmingSelect_1_2();
                bool last = false;
                while (!last) // Read list items until list end is reached
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out bcSel, ref last))
                    {
                        trim2.Add(new IfcTrimmingSelect(bcSel));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }

            // The sense flag is built from the raw attribute text by IfcBoolean.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out step4List))
            {
                senseAgreement = new IfcBoolean(step4List);
            }

            // MasterRepresentation is the last attribute, so it is read with KommaParen only when
            // this class is the outermost (nesting 0). A subclass that still has attributes to
            // read calls in with nesting above zero and keeps Komma.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out step4List))
            {
                // The TryParse result is not checked. When parsing fails, val holds the enum
                // default, and that value is stored.
                Enum.TryParse(step4List, out IfcTrimmingPreference val);
                masterRepresentation = val;
            }
        }
        #endregion
        #endregion
    }
}
