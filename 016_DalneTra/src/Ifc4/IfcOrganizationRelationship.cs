/*
 * Records a relationship from one organization to a required set of others, read after the
 * relationship base attributes. The single reference resolves through GetRelatingOrganization. The
 * set is read element by element and printed as one parenthesised group.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4;

public class IfcOrganizationRelationship :IfcResourceLevelRelationship 
{
	private IfcId relatingOrganization;
	private SetOf_IfcOrganization_1_n relatedOrganizations;
	// derived: -------------

	//_fx RM E SetOf_IfcOrganization_1_n
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(relatingOrganization, ref ds.firstAttrib);
		bool first = true;
		if(IfcEntity.DebugListOpen(this.RelatedOrganizations, ref ds.firstAttrib))
		{
			foreach(IfcId entId in this.RelatedOrganizations)
			{
				DebugIfcId(entId, ref first);
			}
			Console.Write(")");
		}
		if(ds.nesting == 0) System.Console.WriteLine(")");
	}
	public override string TypeString() { return "IFCORGANIZATIONRELATIONSHIP";  }
	/* IfcOrganization */
	public IfcId RelatingOrganization { get { return this.relatingOrganization; }}
	/// <summary>
	/// Returns null for a missing id, or for a referenced entity that is not an organization,
	/// because of the as cast.
	/// </summary>
	public IfcOrganization GetRelatingOrganization() { if(this.relatingOrganization != null) { return (this.ifcDB.GetEntity(this.relatingOrganization.DbId)) as IfcOrganization; } return null;}
	/* SetOf_IfcOrganization_1_n */
	public SetOf_IfcOrganization_1_n RelatedOrganizations { get { return this.relatedOrganizations; }}
	// -----------
	//No subclasses
	// ----------
	
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter comma = RStepDelimiter.Komma;
		// The relating reference is never last, so it uses the plain comma even at top level.
		IfcEntity.ReadNextIfcId(rs,RStepOccurrence.Required, comma, ref this.relatingOrganization);
		if(rs.reader.nesting == 0)
		{
			comma = RStepDelimiter.KommaParen;
		}
		// Required set: ids are added while the reader returns elements. The set's ReadListEnd
		// uses the delimiter chosen above, so at top level it closes the record.
		if(rs.reader.ReadListBegin(RStepOccurrence.Required, comma))
		{
			this.relatedOrganizations = new SetOf_IfcOrganization_1_n();
			bool listEnd = false;
			while(!listEnd)
			{
				if(IfcEntity.ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref listEnd))
				{
	 				this.relatedOrganizations.Add(id);
				}
			}
			rs.reader.ReadListEnd(comma);
		}
	}
}
