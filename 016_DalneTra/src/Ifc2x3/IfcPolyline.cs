/*
 * A polyline given as a list of point references. ReadStep gathers the list after the base
 * attributes, and DoDebug prints it as one list.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPolyline : IfcBoundedCurve
    {
        private ListOf_IfcCartesianPoint_2_n points; public ListOf_IfcCartesianPoint_2_n Points { get { return points; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The list items use their own separator flag, so ds.firstAttrib is advanced only
            // once, for the list as a whole.
            bool first = true;
            if (IfcEntity.DebugListOpen(Points, ref ds.firstAttrib))
            {
                foreach (IfcId pnt in Points)
                    DebugIfcId(pnt, ref first);
                System.Console.Write(")");
            }

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOLYLINE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // The point list is the only own attribute, so it takes KommaParen when this class is
            // the outermost reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, del))
            {
                points = new ListOf_IfcCartesianPoint_2_n();
                bool more = false;
                // Reading stops once ReadIfcId sets more to true; a reference is added only when
                // the call returns true, and each is read with KommaParen.
                while (!more)
                {
                    IfcId id;
                    if (ReadIfcId(rs, Step.RStepOccurrence.Optional,
                        Step.RStepDelimiter.KommaParen, out id, ref more))
                        points.Add(id);
                }
                // The list end uses del, so at top level it also closes the entity.
                rs.reader.ReadListEnd(del);
            }
        }
    }
}
