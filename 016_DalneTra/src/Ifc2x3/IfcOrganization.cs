/*
 * Holds an organization record: an optional identifier, a required label, an optional text and two
 * optional lists of references to actor roles and to addresses. It extends IfcEntity directly, so
 * ReadStep reads from the first attribute without calling a base reader or changing nesting. List
 * attributes are read element by element into typed collections of IfcId, and DoDebug closes each
 * printed list with a parenthesis after the scalar values.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOrganization : IfcEntity
    {
        // ENTITY attributes
        IfcIdentifier? id;
        IfcLabel name;
        IfcText? description;
        ListOf_IfcActorRole_1_n? roles;
        ListOf_IfcAddress_1_n? addresses;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(id, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            // Each list gets its own first flag, reset here and again before Addresses, so element
            // printing starts over for each list.
            bool first = true;
            if (DebugListOpen(Roles, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in Roles)
                {
                    DebugIfcId(ifcId, ref first);
                }
                Console.Write(")");
            }
            first = true;
            if (DebugListOpen(Addresses, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in Addresses)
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

        public override string TypeString() { return "IFCORGANIZATION"; }

        public IfcIdentifier? Id { get { return id; } }
        public IfcLabel Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public ListOf_IfcActorRole_1_n? Roles { get { return roles; } }
        public ListOf_IfcAddress_1_n? Addresses { get { return addresses; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOrganization 
                  Identification                  : OPTIONAL IfcIdentifier;
                  Name                            : IfcLabel;
                  Description                     : OPTIONAL IfcText;
                  Roles                           : OPTIONAL LIST [1:?] OF IfcActorRole;
                  Addresses                       : OPTIONAL LIST [1:?] OF IfcAddress;
            END_ENTITY; (* IfcOrganization *)
            *)
            */
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string? s))
            {
                id = new IfcIdentifier(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
            {
                description = new IfcText(s);
            }
            // ReadListBegin returns false when the optional list is absent, and roles then keeps
            // its prior value. When the list is present, elements are read until ReadIfcId sets
            // isLast, and only references actually read are added.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                roles = new ListOf_IfcActorRole_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    // Elements always use KommaParen whatever the nesting; the delimiter after the
                    // whole list is handled separately by ReadListEnd with the outer delimiter.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? ifcId, ref isLast))
                    {
                        roles.Add(ifcId!);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // Addresses is the last attribute, so at nesting zero its list is closed with
            // KommaParen; Roles, read above, always ends with Komma because Addresses follows it.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                addresses = new ListOf_IfcAddress_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? ifcId, ref isLast))
                    {
                        addresses.Add(ifcId!);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
