/*
 * Extends a time series with a required time step and a required list of value references, reading
 * them after the base attributes and printing them after the base output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcRegularTimeSeries : IfcTimeSeries
	{
		IfcTimeMeasure timeStep;
		ListOf_IfcTimeSeriesValue_1_n values;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(timeStep, ref ds.firstAttrib);

			bool first = true;
			if (DebugListOpen(Values, ref ds.firstAttrib))
			{
				foreach (var e3 in Values) DebugIfcId(e3, ref first);
				System.Console.Write(")");
			}

			if (ds.nesting == 0) System.Console.WriteLine(")");
		}

		public override string TypeString() => "IFCREGULARTIMESERIES";

		public IfcTimeMeasure TimeStep => timeStep;
		public ListOf_IfcTimeSeriesValue_1_n Values => values;

		public override void ReadStep(IfcReadStruct rs)
		{
			// Raising nesting makes the base reader treat its last attribute as followed by a
			// comma, since this class's attributes come after it.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var sd = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sd, out var s3))
				timeStep = new IfcTimeMeasure(s3);

			// The value list ends the record when nesting is zero, and its elements are stored as
			// unresolved ids.
			if (rs.reader.nesting == 0) sd = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, sd))
			{
				values = new ListOf_IfcTimeSeriesValue_1_n();
				bool readout = false;
				while (!readout)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref readout))
						values.Add(id);
				rs.reader.ReadListEnd(sd);
			}
		}
	}
}
