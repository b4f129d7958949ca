/*
 * Reads and debug-prints a fill area style. After the inherited presentation style attributes it
 * takes a required set of fill style selects, then an optional model-or-draughting boolean.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFillAreaStyle 
public class IfcFillAreaStyle : IfcPresentationStyle {
	private SetOf_IfcFillStyleSelect_1_n fillStyles;
	private IfcBoolean modelorDraughting;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// A separate flag for list items lets the first item print without a leading separator,
		// independent of the attribute separator.
		bool first = true;
		if (DebugListOpen(FillStyles, ref ds.firstAttrib)) {
		  foreach(IfcFillStyleSelect val in FillStyles)
		    DebugSelect(val, ref first);
		  System.Console.Write(")");
		}
		IfcType.DebugType(modelorDraughting, ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFILLAREASTYLE";
	}

	// GENERATED PROPERTY
	public SetOf_IfcFillStyleSelect_1_n FillStyles { get { return fillStyles; }}

	// GENERATED PROPERTY
	public IfcBoolean ModelorDraughting { get { return modelorDraughting; }}

	public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		IfcBase baseBase;
		string strAttrib;
		// The set is never the last attribute, so its begin and end use the plain comma separator.
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, separator)) {
			fillStyles = new SetOf_IfcFillStyleSelect_1_n();
			bool endOfList = false;
			while (!endOfList) {
				// Items are read until the reader flags the end of the list; each item may be an
				// entity reference or a named type value.
				if(ReadIfcIdOrNamedType(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseBase, ref endOfList)) {
					fillStyles.Add(new IfcFillStyleSelect(baseBase));
				}
			}
			rs.reader.ReadListEnd(separator);
		}
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, separator, out strAttrib)) {
			// If the value is absent, the field stays null.
			modelorDraughting = new IfcBoolean(strAttrib);
		}
	}

	// GENERATED METHODS
}
}
