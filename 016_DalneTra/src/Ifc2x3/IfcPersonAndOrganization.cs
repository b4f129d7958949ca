/*
 * Reads and debug-prints the pairing of a person and an organization, with optional roles. Both
 * members are required references stored as ids, and GetThePerson and GetTheOrganization resolve
 * them through the entity database on demand. The role list is the last attribute; it uses the
 * same item loop as other lists and is allocated only when present.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPersonAndOrganization : IfcEntity 
    {
		private IfcId thePerson;
		private IfcId theOrganization;
		private ListOf_IfcActorRole_1_n roles;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(thePerson, ref ds.firstAttrib);
			DebugIfcId(theOrganization, ref ds.firstAttrib);
			bool firstItem = true;
			if (IfcEntity.DebugListOpen(Roles, ref ds.firstAttrib))
            {
				foreach (IfcId id in Roles)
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
			return "IFCPERSONANDORGANIZATION";
		}

		public IfcId ThePerson { get { return thePerson; } }
		/// <summary>
		/// Returns null when no id was read, and the `as` cast also gives null if the referenced
		/// entity is of another type.
		/// </summary>
		public IfcPerson GetThePerson()
        {
			if (thePerson != null)
				return ifcDB.GetEntity(thePerson.DbId) as IfcPerson;
			else
				return null;
		}
		public IfcId TheOrganization { get { return theOrganization; } }
		public IfcOrganization GetTheOrganization()
        {
			if (theOrganization != null)
				return ifcDB.GetEntity(theOrganization.DbId) as IfcOrganization;
			else
				return null;
		}
		public ListOf_IfcActorRole_1_n Roles { get { return roles; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref thePerson);
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref theOrganization);

			// Roles close the record, so at nesting 0 the list is followed by the closing
			// parenthesis instead of a comma.
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;

			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
				roles = new ListOf_IfcActorRole_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					IfcId tmpid;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpid, ref lastattrib))
						roles.Add(tmpid);
				}
				rs.reader.ReadListEnd(delim);
			}

		}
    }
}
