/*
 * One sample of an irregular time series: a timestamp plus a list of IfcValue selections. ReadStep
 * reads both directly, without calling the base or changing reader nesting. DoDebug prints them
 * after the base output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcIrregularTimeSeriesValue : IfcEntity
  {
		private IfcDateTime timeStamp;
		private ListOf_IfcValue_1_n listValues;

		#region class implementations

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      var firstAttrib = true;

			IfcType.DebugType(timeStamp, ref ds.firstAttrib);

			if (DebugListOpen(ListValues, ref ds.firstAttrib))
			{
				// Values are separated with the local firstAttrib flag, kept apart from the
				// ds.firstAttrib used between attributes.
				foreach (var e in ListValues) DebugSelect(e, ref firstAttrib);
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

    public IfcDateTime TimeStamp { get { return timeStamp; } }

		public ListOf_IfcValue_1_n ListValues { get { return listValues; } }

		#endregion

		#region specific methods

		#endregion

		public override void ReadStep(IfcReadStruct rs)
    {
      var delim = RStepDelimiter.Komma;
      // The timestamp is never the last attribute, so it always uses Komma; only the value list
      // may end with KommaParen.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string s))
				timeStamp = new IfcDateTime(s);

      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				listValues = new ListOf_IfcValue_1_n();
				var done = false;
				while (!done)
				{
					// Each item may be an entity id or a named type, and successful reads are
					// wrapped in IfcValue. The loop runs until done is set.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase? selection, ref done))
						listValues.Add(new IfcValue(selection!));
				}
				rs.reader.ReadListEnd(delim);
			}
		}

    public const string mTypeString = "IFCIRREGULARTIMESERIESVALUE";
    public IfcIrregularTimeSeriesValue() {}
  }
}
