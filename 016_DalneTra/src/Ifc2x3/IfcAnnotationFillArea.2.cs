/*
 * A fill area bounded by one required outer curve and an optional set of inner curves, both kept
 * as entity ids that GetOuterBoundary or the database resolves on demand.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAnnotationFillArea : IfcGeometricRepresentationItem
    {
        private IfcId outerBoundary;
        private SetOf_IfcCurve_1_n innerBoundaries;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(outerBoundary, ref ds.firstAttrib);
            var f = true;
            if (DebugListOpen(InnerBoundaries, ref ds.firstAttrib))
            {
                // Elements use their own separator flag f, so the first id inside the list prints
                // without a leading separator.
                foreach (IfcId x in InnerBoundaries)
                    DebugIfcId(x, ref f);
                System.Console.Write(")");
            }
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATIONFILLAREA";

        public IfcId OuterBoundary => outerBoundary;
        public IfcCurve GetOuterBoundary()
        {
            // Returns null when the id is unset or the stored entity is not an IfcCurve.
            if (outerBoundary != null)
                return ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve;
            return null;
        }
        public SetOf_IfcCurve_1_n InnerBoundaries => innerBoundaries;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref outerBoundary);
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            // When the list is absent innerBoundaries stays null rather than an empty set.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, d))
            {
                innerBoundaries = new SetOf_IfcCurve_1_n();
                bool p = false;
                // ReadIfcId sets p when the list ends, which stops the loop; an id is added only
                // when ReadIfcId reports one was read.
                while (!p)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref p))
                        innerBoundaries.Add(value);
                }
                rs.reader.ReadListEnd(d);
            }
        }
    }
}
