/*
 * Adds a required reference to a 2D axis placement to the profile definition it extends. The
 * reference is read after the inherited attributes and resolved through ifcDB on request.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcParameterizedProfileDef : IfcProfileDef
    {
        
        private IfcId position;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(position, ref ds.firstAttrib);
            
            // At the outermost level this class ends the printed record with " ... " instead of a
            // closing parenthesis.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPARAMETERIZEDPROFILEDEF";
        }

        public IfcId Position { get { return position; } /* required : IfcAxis2Placement2D */ }

        public IfcAxis2Placement2D GetPosition()
        {
            if (position != null) {
                return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement2D;
            }
            return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // Position is the only attribute here, so at nesting zero it is the last one in the
            // record and takes KommaParen. When a derived reader calls in, nesting is raised and
            // Komma is kept.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref position);
        }
    }
}
