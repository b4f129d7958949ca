/*
 * Stores the actor and role references of an actor assignment as ids and resolves them through
 * ifcDB on demand. ReadStep reads them after the inherited attributes, because record attributes
 * are read in order.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToActor : IfcRelAssigns
	{
		private IfcId relatingActor;
		private IfcId actingRole;

		public IfcId RelatingActor { get { return relatingActor; } }

		/// <summary>
		/// Because of the as cast, this returns null when no id was read and also when the entity
		/// is not an IfcActor.
		/// </summary>
		public IfcActor GetRelatingActor()
		{
			if(relatingActor != null)
			{
				return ifcDB.GetEntity(relatingActor.DbId) as IfcActor;
			}
			return null;
		}

		public IfcId ActingRole { get { return actingRole; } }

		public IfcActorRole GetActingRole()
		{
			if(actingRole != null)
			{
				return ifcDB.GetEntity(actingRole.DbId) as IfcActorRole;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// RelatingActor is always followed by ActingRole, so it always uses Komma. Only the
			// optional ActingRole can take KommaParen.
			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingActor);

			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, nextDelimiter, ref actingRole);
		}
	}
}
