/*
 * Adds a placement reference to a profile definition. ReadStep reads it after the profile base
 * attributes. GetPosition resolves it through the entity database as a 2D axis placement and
 * returns null if it is unset or of another type.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcParameterizedProfileDef : IfcProfileDef
    {
        // ENTITY attributes
        IfcId position;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(position, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString() { return "IFCPARAMETERIZEDPROFILEDEF"; }

        public IfcId Position { get { return position; } }
        public IfcAxis2Placement2D? GetPosition() 
        { 
            if(position != null)  return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement2D;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcParameterizedProfileDef 
               SUBTYPE OF (IfcProfileDef);
                  Position                        : OPTIONAL IfcAxis2Placement2D;
               DERIVE
                  ProfileType                     : IfcProfileTypeEnum := IfcProfileTypeEnum.AREA;
            END_ENTITY; (* IfcParameterizedProfileDef *)
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Position is the only attribute of its own, so it is also the last and takes
            // KommaParen at nesting zero. Subclasses that read further attributes call in at a
            // nesting above zero, which keeps it on Komma.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref position);
        }
    }
}
