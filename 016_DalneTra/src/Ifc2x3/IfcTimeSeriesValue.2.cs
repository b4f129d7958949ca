/*
 * Holds a time-series value as a list of IfcValue selects read from a single STEP list.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTimeSeriesValue : IfcEntity {
		private ListOf_IfcValue_1_n listValues;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(ListValues, ref ds.firstAttrib)) {
				foreach (IfcValue type in ListValues) DebugSelect(type, ref first);
				Console.Write(')');
			}
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTIMESERIESVALUE"; }

		public ListOf_IfcValue_1_n ListValues { get { return listValues; } }


		/// <summary>
		/// There is no base call or nesting change here. The list is the only attribute read, so at
		/// nesting 0 it is also the last one, and its trailing delimiter may be a comma or the
		/// entity's closing parenthesis.
		/// </summary>
		public override  void ReadStep(IfcReadStruct rs) {
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				listValues = new ListOf_IfcValue_1_n();
				IfcBase baseType;
				bool lastItem = false;
				while(!lastItem) if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseType, ref lastItem)) listValues.Add(new IfcValue(baseType));
				rs.reader.ReadListEnd(delim);
			}
		}
	}
}
