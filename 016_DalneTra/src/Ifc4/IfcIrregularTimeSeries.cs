/*
 * Irregular time series whose own attribute is an ordered list of references to
 * IfcIrregularTimeSeriesValue entities. The list is read after the inherited time series
 * attributes and printed in the same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIrregularTimeSeries : IfcTimeSeries
  {
		private ListOf_IfcIrregularTimeSeriesValue_1_n values;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

			if (DebugListOpen(Values, ref ds.firstAttrib))
			{
        var firstId = true;
				// Ids inside the list are separated by the local firstId flag, not by
				// ds.firstAttrib.
				foreach (var ind in Values) DebugIfcId(ind, ref firstId);
				Console.Write(")");
			}

			if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return mTypeString;
    }

    #endregion

    #region specific attributes

    public ListOf_IfcIrregularTimeSeriesValue_1_n Values { get { return values; } }

    #endregion

    #region specific methods

    #endregion

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      var delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// The list is Required. Its items are ids read one by one with KommaParen until
			// ReadIfcId sets done. The list itself ends with KommaParen only at nesting 0, when
			// this class is the entity being read.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
        values = new ListOf_IfcIrregularTimeSeriesValue_1_n();
        var done = false;
        while (!done)
        {
          if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref done))
            values.Add(id);
        }
				rs.reader.ReadListEnd(delim);
			}
		}

    public const string mTypeString = "IFCIRREGULARTIMESERIES";
    public IfcIrregularTimeSeries() {}
  }
}
