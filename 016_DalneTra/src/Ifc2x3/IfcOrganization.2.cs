/*
 * Reads, stores and prints an organization record from STEP: an optional identifier, a required
 * name, an optional description and two optional lists of references to role and address entities.
 * It derives directly from IfcEntity, so ReadStep calls no base reader, leaves the nesting count
 * unchanged and starts at the first attribute of the record. The lists hold IfcId references, not
 * the entities themselves.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOrganization : IfcEntity
    {
        
        private IfcIdentifier id;  // optional
        
        private IfcLabel name;  // required
        
        private IfcText description;  // optional
        
        /// <summary>
        /// Both lists stay null when the attribute is omitted; when present they hold IfcId values
        /// in file order.
        /// </summary>
        private ListOf_IfcActorRole_1_n roles;  // optional
        
        private ListOf_IfcAddress_1_n addresses;  // optional
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Core.IfcType.DebugType(id, ref ds.firstAttrib);
            Core.IfcType.DebugType(name, ref ds.firstAttrib);
            Core.IfcType.DebugType(description, ref ds.firstAttrib);
            // first is reset before each list so that DebugIfcId starts its separator handling
            // over for every list. A list that DebugListOpen accepts is printed item by item and
            // closed with its own parenthesis.
            var first = true;
            if (DebugListOpen(Roles, ref ds.firstAttrib))
            {
                foreach (var item in Roles)
                {
                    DebugIfcId(item, ref first);
                }
                System.Console.Write(")");
            }
            first = true;
            if (DebugListOpen(Addresses, ref ds.firstAttrib))
            {
                foreach (var item in Addresses)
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
            return "IFCORGANIZATION";
        }

        public IfcIdentifier Id { get { return id; } /*optional : IfcIdentifier */ }

        public IfcLabel Name { get { return name; } /* required : IfcLabel */ }

        public IfcText Description { get { return description; } /*optional : IfcText */ }

        public ListOf_IfcActorRole_1_n Roles { get { return roles; } /*optional : LIST[1:?] OF IfcActorRole */ }

        public ListOf_IfcAddress_1_n Addresses { get { return addresses; } /*optional : LIST[1:?] OF IfcAddress */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                id = new IfcIdentifier(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                name = new IfcLabel(s);
            }
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out s))
            {
                description = new IfcText(s);
            }
            // A true result from ReadListBegin means a list is present. Items are then read with
            // KommaParen until ReadIfcId sets end, and only the items it reports as read are
            // added, so a list (#7,#9) gives two entries. ReadListEnd then receives the delimiter
            // that follows the list.
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
            {
                roles = new ListOf_IfcActorRole_1_n();
                bool end = false;
                while (!end)
                {
                    IfcId item;
                    var ret = ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out item, ref end);
                    if (ret)
                    {
                        roles.Add(item);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // Addresses is the last attribute, so at the outermost level the delimiter after its
            // list is KommaParen; Roles is never last and keeps Komma.
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
            {
                addresses = new ListOf_IfcAddress_1_n();
                bool end = false;
                while (!end)
                {
                    IfcId item;
                    var ret = ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out item, ref end);
                    if (ret)
                    {
                        addresses.Add(item);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
