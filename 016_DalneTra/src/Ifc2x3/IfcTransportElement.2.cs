/*
 * Adds an operation type and two capacity measures to an element. ReadStep reads them after the
 * base attributes, DoDebug prints them in the same order, and TransferData passes all three on.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTransportElement : IfcElement {
		private IfcTransportElementTypeEnum operationType;
		private IfcMassMeasure capacityByWeight;
		private IfcCountMeasure capacityByNumber;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(capacityByWeight, ref ds.firstAttrib);
			IfcType.DebugType(capacityByNumber, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTRANSPORTELEMENT"; }

		public IfcTransportElementTypeEnum OperationType { get { return operationType; } }
		public IfcMassMeasure CapacityByWeight { get { return capacityByWeight; } }
		public IfcCountMeasure CapacityByNumber { get { return capacityByNumber; } }


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// All three attributes are optional. The delimiter switch comes after the second read,
			// so only capacityByNumber, the last attribute, may end with the closing parenthesis,
			// and only at nesting 0, as when a plain IfcTransportElement is read.
			RStepDelimiter delim = RStepDelimiter.Komma;
			string s;
			// A missing or unparsable value leaves operationType at 0. Each capacity field keeps
			// its prior value when ReadNextAttrib returns false.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out s)) Enum.TryParse<IfcTransportElementTypeEnum>(s, out operationType);
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s)) capacityByWeight = new IfcMassMeasure(s);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out s)) capacityByNumber = new IfcCountMeasure(s);
		}

		/// <summary>
		/// Each level adds its own attributes between EntityBegin and EntityEnd. Only the outermost
		/// call, at nesting 0, opens and closes the entity and adds attached data, and if
		/// EntityBegin returns false nothing is transferred.
		/// </summary>
		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is left out only when unset enums are to be ignored and the value is 0.
			if(!ts.IgnoreEnumsNotSet() || operationType != 0) ts.AddEnum("OperationType", operationType.ToString("G"));
			TypeTransferData(ts, capacityByWeight, "CapacityByWeight");
			TypeTransferData(ts, capacityByNumber, "CapacityByNumber");
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
