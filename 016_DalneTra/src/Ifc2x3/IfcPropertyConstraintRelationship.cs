/*
 * Relates one constraint to a set of properties, with an optional name and description. ReadStep
 * reads the constraint id, then a required parenthesised list of property ids, then the two texts.
 * DoDebug prints the attributes in the same order. References are kept as ids, and
 * GetRelatingConstraint resolves the constraint through the entity database only when asked.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertyConstraintRelationship : IfcEntity
    {
        private IfcId relatingConstraint;
        private SetOf_IfcProperty_1_n relatedProperties;
        private IfcLabel name;
        private IfcText description;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingConstraint, ref ds.firstAttrib);
            // This is a separate separator flag for the list items, independent of the
            // attribute-level firstAttrib. It keeps the first id in the list from getting a
            // leading comma.
            bool first = true;
            if (DebugListOpen(RelatedProperties, ref ds.firstAttrib))
            {
                foreach (IfcId e in RelatedProperties)
                {
                    DebugIfcId(e, ref first);
                }
                Console.Write(")");
            }
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYCONSTRAINTRELATIONSHIP";
        }
        public IfcId RelatingConstraint
        {
            get

            {
                return relatingConstraint;
            }
        }
        /// <summary>
        /// Returns null when no id was read. Because of the as cast, it also returns null when the
        /// id resolves to an entity that is not an IfcConstraint.
        /// </summary>
        public IfcConstraint GetRelatingConstraint()
        {
            if (relatingConstraint != null)
                return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
            return null;
        }
        public SetOf_IfcProperty_1_n RelatedProperties
        {
            get

            {
                return relatedProperties;
            }
        }
        public IfcLabel Name
        {
            get

            {
                return name;
            }
        }
        public IfcText Description
        {
            get

            {
                return description;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // The class derives straight from IfcEntity, so it reads its first attribute itself
            // without raising the reader's nesting.
            RStepDelimiter d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref relatingConstraint);
            string s;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                relatedProperties = new SetOf_IfcProperty_1_n();
                bool done = false;
                // Each pass reads one id ending at a comma or closing parenthesis, and ReadIfcId
                // sets done when the list closes. A pass that yields no id adds nothing to the
                // set.
                while (!done)
                {
                    IfcId iid;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out iid, ref done))
                    {
                        relatedProperties.Add(iid);
                    }
                }
                rs.reader.ReadListEnd(d);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                name = new IfcLabel(s);
            }
            // Description is the last attribute, so at nesting zero its delimiter also accepts the
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, 
                    out s))
            {
                description = new IfcText(s);
            }
        }
    }
}
