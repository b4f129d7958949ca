/*
 * Extends IfcSolidModel with a profile reference and a 3D placement reference, reading both after
 * the base attributes. They are resolved to IfcProfileDef and IfcAxis2Placement3D only on request.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSweptAreaSolid : IfcSolidModel
    {
        // From: IfcSweptAreaSolid : IFCSWEPTAREASOLID
        // Attributes
        private IfcId sweptArea;
        private IfcId position;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(sweptArea, ref ds.firstAttrib);
            DebugIfcId(position, ref ds.firstAttrib);
            // At top level the line ends with " ... " after the two references rather than with a
            // closing parenthesis.
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSWEPTAREASOLID";
        }

        public IfcId SweptArea { get { return sweptArea; } }
        /// <summary>
        /// Uses an ifcDB lookup plus an as cast, giving null if sweptArea is unset or names an
        /// entity that is not an IfcProfileDef.
        /// </summary>
        public IfcProfileDef GetSweptArea()
        {
            if (sweptArea != null)
            {
                return ifcDB.GetEntity(sweptArea.DbId) as IfcProfileDef;
            }
            return null;
        }

        public IfcId Position { get { return position; } }
        public IfcAxis2Placement3D GetPosition()
        {
            if (position != null)
            {
                return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the base reader ends its last attribute with a comma, because
            // the two references here belong to the same entity.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref sweptArea);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref position);
        }
    }
}
