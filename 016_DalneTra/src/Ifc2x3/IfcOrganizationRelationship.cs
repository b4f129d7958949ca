/*
 * Relates one organization reference to a set of other organization references, with a required
 * label and an optional text. It extends IfcEntity directly, so ReadStep starts at its first
 * attribute with no base read. The set is held as IfcId values. GetRelatingOrganization resolves
 * only the single reference, while RelatedOrganizations returns raw ids for callers to resolve.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOrganizationRelationship : IfcEntity
    {
        // ENTITY attributes
        IfcLabel name;
        IfcText? description;
        IfcId relatingOrganization;
        SetOf_IfcOrganization_1_n relatedOrganizations;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            DebugIfcId(relatingOrganization, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(RelatedOrganizations, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in RelatedOrganizations)
                {
                    DebugIfcId(ifcId, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCORGANIZATIONRELATIONSHIP"; }

        public IfcLabel Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public IfcId RelatingOrganization { get { return relatingOrganization; } }
        /// <summary>
        /// Looks up the entity by its database id and casts it; a missing reference or an entity of
        /// another type both yield null.
        /// </summary>
        public IfcOrganization? GetRelatingOrganization() 
        {
            if (relatingOrganization != null)  return ifcDB.GetEntity(relatingOrganization.DbId) as IfcOrganization;
            return null;
        }
        public SetOf_IfcOrganization_1_n RelatedOrganizations { get { return relatedOrganizations; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOrganizationRelationship 
                  Name                            : IfcLabel;
                  Description                     : OPTIONAL IfcText;
                  RelatingOrganization            : IfcOrganization;
                  RelatedOrganizations            : SET [1:?] OF IfcOrganization;
            END_ENTITY; (* IfcOrganizationRelationship *)
            *)
            */
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                description = new IfcText(s);
            }
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingOrganization);
            // The set is the last attribute, so its closing delimiter switches to KommaParen only
            // when this class is read at nesting zero.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            // The set itself is Required, and the elements inside are read as Optional. The loop
            // ends when ReadIfcId reports the last element, and an element that was not read is
            // skipped rather than added. If ReadListBegin returns false, the field is left as
            // before.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatedOrganizations = new SetOf_IfcOrganization_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? ifcId, ref isLast))
                    {
                        relatedOrganizations.Add(ifcId!);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
