/*
 * An annotation occurrence that adds an optional point reference and a global-or-local enum after
 * the inherited styled-item attributes.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcAnnotationFillAreaOccurrence : IfcAnnotationOccurrence
    {
        private IfcId fillStyleTarget;
        private IfcGlobalOrLocalEnum globalOrLocal;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(fillStyleTarget, ref ds.firstAttrib);
            DebugEnum(globalOrLocal.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCANNOTATIONFILLAREAOCCURRENCE";

        public IfcId FillStyleTarget => fillStyleTarget;
        /// <summary>
        /// Resolves the stored id in the database; null if unset or the entity is not an IfcPoint.
        /// </summary>
        public IfcPoint GetFillStyleTarget()
        {
            if (fillStyleTarget != null)
                return ifcDB.GetEntity(fillStyleTarget.DbId) as IfcPoint;
            return null;
        }
        public IfcGlobalOrLocalEnum GlobalOrLocal => globalOrLocal;

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting keeps the base class from reading its last attribute as the end of
            // the record, since two attributes follow here.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref fillStyleTarget);
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            // If the enum is absent the field keeps its default value; a failed parse also leaves
            // it at the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string x))
                System.Enum.TryParse<IfcGlobalOrLocalEnum>(x, out globalOrLocal);
        }
    }
}
