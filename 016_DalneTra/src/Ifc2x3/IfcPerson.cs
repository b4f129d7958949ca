/*
 * Reads and debug-prints a person record: an optional identifier, family and given names, three
 * optional lists of labels, and two optional lists of references to roles and addresses. ReadStep
 * parses the attributes in declaration order without calling a base reader. Each list is allocated
 * only when its opening is found, so an omitted list leaves its field null on a fresh object.
 * References are kept as ids rather than resolved entities, and DoDebug prints the same attributes
 * in the same order, each list in parentheses.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPerson : IfcEntity 
    {
		private IfcIdentifier id;
		private IfcLabel familyName;
		private IfcLabel givenName;
		private ListOf_IfcLabel_1_n middleNames;
		private ListOf_IfcLabel_1_n prefixTitles;
		private ListOf_IfcLabel_1_n suffixTitles;
		private ListOf_IfcActorRole_1_n roles;
		private ListOf_IfcAddress_1_n addresses;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(id, ref ds.firstAttrib);
			IfcType.DebugType(familyName, ref ds.firstAttrib);
			IfcType.DebugType(givenName, ref ds.firstAttrib);
			// firstItem tracks separators within the current list only and is reset before each
			// list, while ds.firstAttrib tracks separators between attributes.
			bool firstItem = true;
			// When DebugListOpen returns true, the list's items are printed and the matching
			// closing parenthesis is written after them.
			if (IfcEntity.DebugListOpen(MiddleNames, ref ds.firstAttrib))
            {
				foreach (IfcLabel ifcbase in MiddleNames)
					IfcType.DebugType(ifcbase, ref firstItem);
				System.Console.Write(")");
			}
			firstItem = true;
			if (IfcEntity.DebugListOpen(PrefixTitles, ref ds.firstAttrib))
            {
				foreach (IfcLabel ifcbase in PrefixTitles)
					IfcType.DebugType(ifcbase, ref firstItem);
				System.Console.Write(")");
			}
			firstItem = true;
			if (IfcEntity.DebugListOpen(SuffixTitles, ref ds.firstAttrib))
            {
				foreach (IfcLabel ifcbase in SuffixTitles)
					IfcType.DebugType(ifcbase, ref firstItem);
				System.Console.Write(")");
			}
			firstItem = true;
			if (IfcEntity.DebugListOpen(Roles, ref ds.firstAttrib))
            {
				foreach (IfcId id in Roles)
					DebugIfcId(id, ref firstItem);
				System.Console.Write(")");
			}
			firstItem = true;
			if (IfcEntity.DebugListOpen(Addresses, ref ds.firstAttrib))
            {
				foreach (IfcId id in Addresses)
					DebugIfcId(id, ref firstItem);
				System.Console.Write(")");
			}

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPERSON";
		}

		public IfcIdentifier Id { get { return id; } }
		public IfcLabel FamilyName { get { return familyName; } }
		public IfcLabel GivenName { get { return givenName; } }
		public ListOf_IfcLabel_1_n MiddleNames { get { return middleNames; } }
		public ListOf_IfcLabel_1_n PrefixTitles { get { return prefixTitles; } }
		public ListOf_IfcLabel_1_n SuffixTitles { get { return suffixTitles; } }
		public ListOf_IfcActorRole_1_n Roles { get { return roles; } }
		public ListOf_IfcAddress_1_n Addresses { get { return addresses; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			RStepDelimiter delim = RStepDelimiter.Komma;
			string sbuf;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				id = new IfcIdentifier(sbuf);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				familyName = new IfcLabel(sbuf);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				givenName = new IfcLabel(sbuf);

			// Items in a list are separated by commas and the last one is followed by the list's
			// closing parenthesis, hence KommaParen for every item. ReadAttrib sets lastattrib
			// when it reaches that end, which stops the loop, and ReadListEnd then consumes the
			// delimiter that follows the whole list.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				middleNames = new ListOf_IfcLabel_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					// An item for which ReadAttrib returns false is not added, so the list can
					// hold fewer entries than the loop ran.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref lastattrib))
						middleNames.Add(new IfcLabel(sbuf));
				}
				rs.reader.ReadListEnd(delim);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				prefixTitles = new ListOf_IfcLabel_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref lastattrib))
						prefixTitles.Add(new IfcLabel(sbuf));
				}
				rs.reader.ReadListEnd(delim);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				suffixTitles = new ListOf_IfcLabel_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out sbuf, ref lastattrib))
						suffixTitles.Add(new IfcLabel(sbuf));
				}
				rs.reader.ReadListEnd(delim);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				roles = new ListOf_IfcActorRole_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					IfcId tmpid;
					// Role entries are stored as ids read by ReadIfcId, using the same loop shape
					// as the label lists.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpid, ref lastattrib))
						roles.Add(tmpid);
				}
				rs.reader.ReadListEnd(delim);
			}

			// Addresses are the final attribute, so at nesting 0 the list's trailing delimiter is
			// the record's closing parenthesis. For example, a person read as the outermost record
			// ends with its address list and then ")".
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				addresses = new ListOf_IfcAddress_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					IfcId tmpid;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpid, ref lastattrib))
						addresses.Add(tmpid);
				}
				rs.reader.ReadListEnd(delim);
			}

		}
    }
}
