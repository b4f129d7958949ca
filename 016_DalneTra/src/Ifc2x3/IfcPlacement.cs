/*
 * Stores a placement's location as an entity reference and resolves it against the database when
 * asked.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPlacement : IfcGeometricRepresentationItem
    {
        private IfcId location; public IfcId Location { get { return location; } }

        /// <summary>
        /// Looks up location.DbId in ifcDB; because of the as cast it returns null both when no
        /// location was read and when the entity found is not an IfcCartesianPoint.
        /// </summary>
        public IfcCartesianPoint GetLocation()
        {
            if (location != null) return (ifcDB.GetEntity(location.DbId) as IfcCartesianPoint);
            return null;
        }
        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(location, ref ds.firstAttrib);
            // At top level this debug output ends with " ... " and not with a closing parenthesis.
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPLACEMENT"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // location is this class's only own attribute, so the outermost reader reads it with
            // KommaParen.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, del, ref location);
        }
    }
}
