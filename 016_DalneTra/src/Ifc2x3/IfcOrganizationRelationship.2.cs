/*
 * Reads and prints a relationship that links one relating organization to a set of related
 * organizations, each held as an IfcId reference. Like IfcOrganization it derives from IfcEntity
 * and reads from the first attribute of the record without calling a base reader.
 * GetRelatingOrganization turns the stored reference into an entity through ifcDB when asked.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOrganizationRelationship : IfcEntity
    {
        
        private IfcLabel name;  // required
        
        private IfcText description;  // optional
        
        /// <summary>
        /// Only the reference is stored; GetRelatingOrganization looks up the entity.
        /// </summary>
        private IfcId relatingOrganization;  // required
        
        private SetOf_IfcOrganization_1_n relatedOrganizations;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(name, ref ds.firstAttrib);
            Core.IfcType.DebugType(description, ref ds.firstAttrib);
            DebugIfcId(relatingOrganization, ref ds.firstAttrib);
            var first = true;
            if (DebugListOpen(RelatedOrganizations, ref ds.firstAttrib))
            {
                foreach (var item in RelatedOrganizations)
                {
                    DebugIfcId(item, ref first);
                }
                System.Console.Write(")");
            }
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCORGANIZATIONRELATIONSHIP";
        }

        public IfcLabel Name { get { return name; } /* required : IfcLabel */ }

        public IfcText Description { get { return description; } /*optional : IfcText */ }

        public IfcId RelatingOrganization { get { return relatingOrganization; } /* required : IfcOrganization */ }

        /// <summary>
        /// Returns null when no reference was read, and also when the entity found by DbId is not
        /// an IfcOrganization, because the as cast yields null for any other type.
        /// </summary>
        public IfcOrganization GetRelatingOrganization()
        {
            if (relatingOrganization != null) {
                return ifcDB.GetEntity(relatingOrganization.DbId) as IfcOrganization;
            }
            return null;
        }

        public SetOf_IfcOrganization_1_n RelatedOrganizations { get { return relatedOrganizations; } /* required : SET[1:?] OF IfcOrganization */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                description = new IfcText(s);
            }
            // ReadNextIfcId fills the field through ref. The relating organization is the third
            // attribute and never the last one, so it is read with Komma.
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref relatingOrganization);
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            // The set is the last attribute, so it takes KommaParen at the outermost level.
            // Although it is required, the field stays null if ReadListBegin returns false.
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                relatedOrganizations = new SetOf_IfcOrganization_1_n();
                bool end = false;
                while (!end)
                {
                    IfcId item;
                    var ret = ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out item, ref end);
                    if (ret)
                    {
                        relatedOrganizations.Add(item);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
