/*
 * Extends the triangulated face set with one required list of integer flags, read and printed
 * after all inherited mesh attributes. ReadStep and DoDebug raise nesting around the base call, so
 * only this class closes the record when it is the outermost one.
 */
namespace DalneTra.Ifc4
{
    public class IfcTriangulatedIrregularNetwork : IfcTriangulatedFaceSet
    {
        /// <summary>
        /// Null until ReadStep finds the list, then holds one IfcInteger per flag in file order.
        /// </summary>
        private ListOf_IfcInteger_1_n flags = null;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // A local flag, so the first value inside the list has no leading comma.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(Flags, ref ds.firstAttrib))
            {
                foreach (var val in Flags)
                    IfcType.DebugType(val, ref firstAttrib);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCTRIANGULATEDIRREGULARNETWORK";
        }

        public ListOf_IfcInteger_1_n Flags => flags;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;

            // Flags is the only attribute added here and therefore the last in the record, so the
            // switch comes before it.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                flags = new ListOf_IfcInteger_1_n();
                bool done = false;
                while (!done)
                {
                    // ReadAttrib sets done at the closing parenthesis; values are added one per
                    // successful read.
                    if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out string tempStr, ref done))
                        flags.Add(new IfcInteger(tempStr));
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
