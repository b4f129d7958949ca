/*
 * Reads, prints and exposes an organization record: an optional identifier, a required name, an
 * optional description, and optional lists of role and address references. ReadStep calls no base
 * reader and starts at the record's first attribute, while DoDebug still prints any base output
 * first. Each list is opened, filled with ids until the reader flags its end, and then closed. The
 * address list comes last, so it takes the closing delimiter when this is the outermost reader.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOrganization :IfcEntity 
{
	private IfcIdentifier identification;
	private IfcLabel name;
	private IfcText description;
	private ListOf_IfcActorRole_1_n roles;
	private ListOf_IfcAddress_1_n addresses;
	// derived: -------------

	//_fx RM E IfcIdentifier
	//_fx RM E IfcLabel
	//_fx RM E IfcText
	//_fx RM E ListOf_IfcActorRole_1_n
	//_fx RM E ListOf_IfcAddress_1_n
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		IfcType.DebugType(identification, ref ds.firstAttrib);
		IfcType.DebugType(name, ref ds.firstAttrib);
		IfcType.DebugType(description, ref ds.firstAttrib);
		// Per-list flag for element printing, reset before the second list; ds.firstAttrib stays
		// the flag for attribute-level printing.
		bool first = true;
		if(IfcEntity.DebugListOpen(this.Roles, ref ds.firstAttrib))
		{
			foreach(IfcId entId in this.Roles)
			{
				DebugIfcId(entId, ref first);
			}
			Console.Write(")");
		}
		first = true;
		if(IfcEntity.DebugListOpen(this.Addresses, ref ds.firstAttrib))
		{
			foreach(IfcId entId in this.Addresses)
			{
				DebugIfcId(entId, ref first);
			}
			Console.Write(")");
		}
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() { return "IFCORGANIZATION";  }
	/* IfcIdentifier */
	public IfcIdentifier Identification { get { return this.identification; }}
	/* IfcLabel */
	public IfcLabel Name { get { return this.name; }}
	/* IfcText */
	public IfcText Description { get { return this.description; }}
	/* ListOf_IfcActorRole_1_n */
	public ListOf_IfcActorRole_1_n Roles { get { return this.roles; }}
	/* ListOf_IfcAddress_1_n */
	public ListOf_IfcAddress_1_n Addresses { get { return this.addresses; }}
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		// No base reader is called and nesting is not raised, so the first read here consumes the
		// record's first attribute.
		RStepDelimiter comma = RStepDelimiter.Komma;
		string buffer;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, comma, out buffer))
		{
			this.identification = new IfcIdentifier(buffer);
		}

		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out buffer))
		{
			this.name = new IfcLabel(buffer);
		}

		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, comma, out buffer))
		{
			this.description = new IfcText(buffer);
		}

		// Optional list: when absent, roles keeps its default and reading moves on. Otherwise ids
		// are added only when ReadIfcId returns true.
		if(rs.reader.ReadListBegin(RStepOccurrence.Optional, comma))
		{
			this.roles = new ListOf_IfcActorRole_1_n();
			bool listEnd = false;
			while(!listEnd)
			{
				if(IfcEntity.ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref listEnd))
				{
	 				this.roles.Add(id);
				}
			}
			rs.reader.ReadListEnd(comma);
		}

		// The delimiter is switched before the address list opens, so at top level that list's
		// ReadListEnd, not an element read, consumes the record's closing delimiter.
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		if(rs.reader.ReadListBegin(RStepOccurrence.Optional, comma))
		{
			this.addresses = new ListOf_IfcAddress_1_n();
			bool listEnd = false;
			while(!listEnd)
			{
				if(IfcEntity.ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref listEnd))
				{
	 				this.addresses.Add(id);
				}
			}
			rs.reader.ReadListEnd(comma);
		}
	}
}
