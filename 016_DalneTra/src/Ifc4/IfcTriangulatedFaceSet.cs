/*
 * Holds a triangle mesh: optional per-vertex normals as lists of three parameter values, a Closed
 * flag, required triangles as lists of three positive indices, and an optional flat index list.
 * ReadStep reads these in that order after the tessellated-face-set base attributes. Nested lists
 * are read with two loops, an outer one per inner list and an inner one per value. DoDebug prints
 * the same nesting back with parentheses. IfcTriangulatedIrregularNetwork derives from this class
 * and appends its own list after these attributes.
 */
namespace DalneTra.Ifc4
{
    public class IfcTriangulatedFaceSet : IfcTessellatedFaceSet
    {
        /// <summary>
        /// Stays null when the optional list is absent; otherwise it holds one inner list per
        /// normal.
        /// </summary>
        private ListOf_ListOf_IfcParameterValue_1_n_3_3 normals = null;
        private IfcBoolean closed;
        /// <summary>
        /// Each inner list holds one triangle's three vertex indices.
        /// </summary>
        private ListOf_ListOf_IfcPositiveInteger_1_n_3_3 coordIndex = null;
        /// <summary>
        /// Null when absent; otherwise a flat list of positive integers.
        /// </summary>
        private ListOf_IfcPositiveInteger_1_n pnIndex = null;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The outer list shares the entity's attribute flag, while each inner list uses its
            // own firstVal so commas fall only between its values.
            if (IfcEntity.DebugListOpen(Normals, ref ds.firstAttrib))
            {
                bool firstList = true;
                foreach (ListOf_IfcParameterValue_3_3 list in Normals.Cast<ListOf_IfcParameterValue_3_3>())
                {
                    if (!firstList) Console.Write(", ");
                    firstList = false;
                    Console.Write("(");
                    bool firstVal = true;
                    foreach (var val in list.Cast<IfcParameterValue>())
                        IfcType.DebugType(val, ref firstVal);
                    Console.Write(")");
                }
                Console.Write(")");
            }

            IfcType.DebugType(closed, ref ds.firstAttrib);

            if (IfcEntity.DebugListOpen(CoordIndex, ref ds.firstAttrib))
            {
                bool firstList = true;
                foreach (ListOf_IfcPositiveInteger_3_3 list in CoordIndex)
                {
                    if (!firstList) Console.Write(", ");
                    firstList = false;
                    Console.Write("(");
                    bool firstVal = true;
                    foreach (IfcPositiveInteger val in list)
                        IfcType.DebugType(val, ref firstVal);
                    Console.Write(")");
                }
                Console.Write(")");
            }

            // A fresh flag, so the first PnIndex value is printed without a leading separator.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(PnIndex, ref ds.firstAttrib))
            {
                foreach (IfcPositiveInteger val in PnIndex)
                    IfcType.DebugType(val, ref firstAttrib);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTRIANGULATEDFACESET";
        }

        public ListOf_ListOf_IfcParameterValue_1_n_3_3 Normals => normals;
        public IfcBoolean Closed => closed;
        public ListOf_ListOf_IfcPositiveInteger_1_n_3_3 CoordIndex => coordIndex;
        public ListOf_IfcPositiveInteger_1_n PnIndex => pnIndex;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
            {
                normals = new();
                bool done2 = false;
                while (!done2)
                {
                    // Set to true first, so the loop ends if no further inner list begins.
                    done2 = true;
                    if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
                    {
                        var list = new ListOf_IfcParameterValue_3_3();
                        bool done = false;
                        while (!done)
                        {
                            // ReadAttrib sets done at the end of the inner list; a value is added
                            // only when ReadAttrib returns true.
                            if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string tempStr, ref done))
                                list.Add(new IfcParameterValue(tempStr));
                        }
                        this.normals.Add(list);
                        // The outer loop repeats while ReadListEndList returns false, so each pass
                        // consumes one inner list.
                        done2 = rs.reader.ReadListEndList(Step.RStepDelimiter.KommaParen);
                    }
                }
                // Consumes the end of the outer list and the Komma that follows it.
                rs.reader.ReadListEnd(delimiter);
            }

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string closedStr))
                closed = new IfcBoolean(closedStr);

            // For ((1,2,3),(2,3,4)) the outer loop runs twice, and each inner loop adds three
            // IfcPositiveInteger values, giving coordIndex two lists.
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                coordIndex = new();
                bool done2 = false;
                while (!done2)
                {
                    done2 = true;
                    if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
                    {
                        var list = new ListOf_IfcPositiveInteger_3_3();
                        bool done = false;
                        while (!done)
                        {
                            if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string tempStr, ref done))
                                list.Add(new IfcPositiveInteger(tempStr));
                        }
                        this.coordIndex.Add(list);
                        done2 = rs.reader.ReadListEndList(Step.RStepDelimiter.KommaParen);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }

            // PnIndex is the last attribute, so it takes KommaParen only when this class is
            // outermost; a subclass such as IfcTriangulatedIrregularNetwork keeps Komma here.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
            {
                pnIndex = new();
                bool done = false;
                while (!done)
                {
                    if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string tempStr, ref done))
                        pnIndex.Add(new IfcPositiveInteger(tempStr));
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
