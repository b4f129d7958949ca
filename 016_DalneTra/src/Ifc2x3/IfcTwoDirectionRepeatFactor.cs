/*
 * Adds a second repeat factor reference to the one-direction repeat factor, read as the last
 * attribute after the inherited ones and resolved to an IfcVector on request.
 */
using DalneTra.Core;
using DalneTra.Step;

using System;

namespace DalneTra.Ifc2x3
{
	public class IfcTwoDirectionRepeatFactor : IfcOneDirectionRepeatFactor
	{
		private IfcId secondRepeatFactor;

		#region Debug
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(secondRepeatFactor, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCTWODIRECTIONREPEATFACTOR"; }

		public IfcId SecondRepeatFactor { get { return secondRepeatFactor; } }

		/// <summary>
		/// Yields null when the reference is unset or when the database entity is not an IfcVector.
		/// </summary>
		public IfcVector GetSecondRepeatFactor() { return secondRepeatFactor == null ? null : ifcDB.GetEntity(secondRepeatFactor.DbId) as IfcVector; }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref secondRepeatFactor);
		}
		#endregion

	}
}
