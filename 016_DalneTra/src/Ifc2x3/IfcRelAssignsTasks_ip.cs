/*
 * Holds and reads the optional TimeForTask reference of a task assignment, which is read after
 * every inherited attribute.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsTasks : IfcRelAssignsToControl
	{
		private IfcId timeForTask;

		public IfcId TimeForTask { get { return timeForTask; } }

		/// <summary>
		/// Resolves the stored id through ifcDB. Returns null when the id is absent or when the
		/// entity is not an IfcScheduleTimeControl.
		/// </summary>
		public IfcScheduleTimeControl GetTimeForTask()
		{
			if(timeForTask != null)
			{
				return ifcDB.GetEntity(timeForTask.DbId) as IfcScheduleTimeControl;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			// Nesting is zero only when no subclass ReadStep wraps this call, so only then does
			// the final attribute switch to KommaParen.
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, nextDelimiter, ref timeForTask);
		}
	}
}
