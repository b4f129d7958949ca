/*
 * Adds four dimensions to a parameterized profile: bottom and top widths and a depth as positive
 * lengths, plus a top offset as a plain length measure. ReadStep reads them after the base
 * attributes, and DoDebug prints them in the same order.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;

	public class IfcTrapeziumProfileDef : IfcParameterizedProfileDef {
		private IfcPositiveLengthMeasure bottomXDim;
		private IfcPositiveLengthMeasure topXDim;
		private IfcPositiveLengthMeasure yDim;
		private IfcLengthMeasure topXOffset;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(bottomXDim, ref ds.firstAttrib);
			IfcType.DebugType(topXDim, ref ds.firstAttrib);
			IfcType.DebugType(yDim, ref ds.firstAttrib);
			IfcType.DebugType(topXOffset, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTRAPEZIUMPROFILEDEF"; }

		public IfcPositiveLengthMeasure BottomXDim { get { return bottomXDim; } }
		public IfcPositiveLengthMeasure TopXDim { get { return topXDim; } }
		public IfcPositiveLengthMeasure YDim { get { return yDim; } }
		public IfcLengthMeasure TopXOffset { get { return topXOffset; } }


		/// <summary>
		/// All four attributes are required. Only topXOffset, which is read last, may end with the
		/// closing parenthesis, and only at nesting 0.
		/// </summary>
		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string s;
			// Each measure constructor receives the raw attribute text. A field is left unset when
			// ReadNextAttrib returns false.
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s)) bottomXDim = new IfcPositiveLengthMeasure(s);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s)) topXDim = new IfcPositiveLengthMeasure(s);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s)) yDim = new IfcPositiveLengthMeasure(s);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s)) topXOffset = new IfcLengthMeasure(s);
		}
	}
}
