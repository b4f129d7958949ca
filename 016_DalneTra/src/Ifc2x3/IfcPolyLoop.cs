/*
 * A loop given as a list of point references. ReadStep collects the references after the base
 * attributes, and DoDebug prints them as one list.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPolyLoop : IfcLoop
    {
        private ListOf_IfcCartesianPoint_3_n polygon; public ListOf_IfcCartesianPoint_3_n Polygon { get { return polygon; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate flag tracks separators inside the list, so the entity's own attribute
            // flag is not changed by the items.
            bool first = true;
            if (IfcEntity.DebugListOpen(Polygon, ref ds.firstAttrib))
            {
                foreach (IfcId pnt in Polygon)
                    DebugIfcId(pnt, ref first);
                System.Console.Write(")");
            }

            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOLYLOOP"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // The point list is this class's only own attribute, so at top level it ends the
            // entity.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, del))
            {
                polygon = new ListOf_IfcCartesianPoint_3_n();
                bool more = false;
                // Items are read until ReadIfcId sets more to true; each is read with KommaParen
                // and added only when ReadIfcId returns true.
                while (!more)
                {
                    IfcId id;
                    if (ReadIfcId(rs, Step.RStepOccurrence.Optional,
                        Step.RStepDelimiter.KommaParen, out id, ref more))
                        polygon.Add(id);
                }
                // Closing the list with del lets it also end the entity when nesting is zero.
                rs.reader.ReadListEnd(del);
            }
        }
    }
}
