/*
 * Stores the process and quantity references of a process assignment as ids. It reads them after
 * the inherited attributes and resolves each through ifcDB with a typed lookup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToProcess : IfcRelAssigns
	{
		private IfcId relatingProcess;
		private IfcId quantityInProcess;

		public IfcId RelatingProcess { get { return relatingProcess; } }

		public IfcProcess GetRelatingProcess()
		{
			if(relatingProcess != null)
			{
				return ifcDB.GetEntity(relatingProcess.DbId) as IfcProcess;
			}
			return null;
		}

		public IfcId QuantityInProcess { get { return quantityInProcess; } }

		/// <summary>
		/// Returns null both when the optional quantity was absent and when the entity is not an
		/// IfcMeasureWithUnit.
		/// </summary>
		public IfcMeasureWithUnit GetQuantityInProcess()
		{
			if(quantityInProcess != null)
			{
				return ifcDB.GetEntity(quantityInProcess.DbId) as IfcMeasureWithUnit;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The required process id always precedes the quantity, so it keeps Komma. Only the
			// optional quantity can take KommaParen.
			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingProcess);

			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, nextDelimiter, ref quantityInProcess);
		}
	}
}
