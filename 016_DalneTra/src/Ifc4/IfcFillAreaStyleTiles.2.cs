/*
 * Holds a tiling fill: two required lists of entity references, the pattern vectors and the styled
 * tiles, followed by a scale ratio. Both lists are read item by item into fresh collections and
 * printed as parenthesised sublists in the debug output.
 */
namespace DalneTra.Ifc4 {
using System;

using DalneTra.Core;
using DalneTra.Step;


using DalneTra.Ifc4.Enums;

// ENTITY IfcFillAreaStyleTiles 
public class IfcFillAreaStyleTiles : IfcGeometricRepresentationItem {
	/// <summary>
	/// Stores IDs, not entities; the reader adds every listed item without checking a count.
	/// </summary>
	private ListOf_IfcVector_2_2 tilingPattern;
	private SetOf_IfcStyledItem_1_n tiles;
	private IfcPositiveRatioMeasure tilingScale;

	// INVERSE

	// GENERATED CONSTRUCTORS

	// BASE METHODS

	public override void DoDebug(ref IfcEntity.DebugStruct ds) {
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		bool first = true;
		if (DebugListOpen(TilingPattern, ref ds.firstAttrib)) {
		  foreach(IfcId ifcId in TilingPattern)
		    DebugIfcId(ifcId, ref first);
		  System.Console.Write(")");
		}
		// Reset so that the first item of the second list also prints without a leading separator.
		first = true;
		if (DebugListOpen(Tiles, ref ds.firstAttrib)) {
		  foreach(IfcId ifcId in Tiles)
		    DebugIfcId(ifcId, ref first);
		  System.Console.Write(")");
		}
		IfcType.DebugType(tilingScale, ref ds.firstAttrib);
		if (ds.nesting == 0) System.Console.WriteLine(")");
	}

	public override string TypeString() {
		return "IFCFILLAREASTYLETILES";
	}

	// GENERATED PROPERTY
	public ListOf_IfcVector_2_2 TilingPattern { get { return tilingPattern; }}

	// GENERATED PROPERTY
	public SetOf_IfcStyledItem_1_n Tiles { get { return tiles; }}

	// GENERATED PROPERTY
	public IfcPositiveRatioMeasure TilingScale { get { return tilingScale; }}

	public override void ReadStep(IfcReadStruct rs) {
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter separator = RStepDelimiter.Komma;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, separator)) {
			tilingPattern = new ListOf_IfcVector_2_2();
			bool endOfList = false;
			while (!endOfList) {
				IfcId baseId;
				// List items use the closing-parenthesis delimiter, and the reader sets endOfList
				// when it reaches the end of the list, which stops the loop.
				if(ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseId, ref endOfList)) {
					tilingPattern.Add(baseId);
				}
			}
			rs.reader.ReadListEnd(separator);
		}
		// Each list gets its own collection; if a list is absent, its field stays null.
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, separator)) {
			tiles = new SetOf_IfcStyledItem_1_n();
			bool endOfList = false;
			while (!endOfList) {
				IfcId baseId;
				if(ReadIfcId(rs,RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseId, ref endOfList)) {
					tiles.Add(baseId);
				}
			}
			rs.reader.ReadListEnd(separator);
		}
		// Only the scale, as the final attribute, may use the record-ending delimiter.
		if (rs.reader.nesting == 0) separator = RStepDelimiter.KommaParen;
		string strAttrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, separator, out strAttrib)) {
			tilingScale = new IfcPositiveRatioMeasure(strAttrib);
		}
	}

	// GENERATED METHODS
}
}
