/*
 * Holds a person id, an organization id and an optional list of role ids, read from a STEP record
 * and printed for debugging. The Get methods resolve the stored ids through ifcDB only when
 * called, and return null if an id is absent or the entity has another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPersonAndOrganization : IfcEntity {
private IfcId thePerson;
private IfcId theOrganization;
private ListOf_IfcActorRole_1_n roles;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	DebugIfcId(thePerson, ref ds.firstAttrib);
	DebugIfcId(theOrganization, ref ds.firstAttrib);
	// List items get their own first-item flag, so separators between roles do not depend on the
	// attribute flag kept in ds.
	var firstAttrib = true;
	if (DebugListOpen(Roles, ref ds.firstAttrib)) {
		foreach (var val in Roles)
			DebugIfcId(val, ref firstAttrib);
		System.Console.Write(")");
	}

	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPERSONANDORGANIZATION";
}

public IfcId ThePerson => thePerson;

public IfcPerson GetThePerson() {
	if (thePerson != null)
		return ifcDB.GetEntity(thePerson.DbId) as IfcPerson;
	return null;
}

public IfcId TheOrganization => theOrganization;

public IfcOrganization GetTheOrganization() {
	if (theOrganization != null)
		return ifcDB.GetEntity(theOrganization.DbId) as IfcOrganization;
	return null;
}

public ListOf_IfcActorRole_1_n Roles => roles;

public override void ReadStep(IfcReadStruct rs) {
	// No nesting increment or base.ReadStep call happens here, so reading starts directly with the
	// person id.
	var delim = RStepDelimiter.Komma;
	ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref thePerson);
	ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref theOrganization);
	// Roles is the last attribute, so the list is closed with KommaParen only at top level.
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim)) {
		roles = new ListOf_IfcActorRole_1_n();
		var end = false;
		while (!end) {
			if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref end))
				roles.Add(id);
		}
	
		rs.reader.ReadListEnd(delim);
	}
}}
