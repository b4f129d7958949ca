using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// A connection point on a distribution element through which the medium flows. 
/// Examples include inlet and outlet ports of a fan and inlet ports of a conditioning coil.
/// 
/// HISTORY: New entity in IFC2x3.
/// </para><summary>
public class IfcDistributionPort : IfcPort {

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// An enumeration that defines the flow direction for a port.
	/// </para><summary>
	private IfcFlowDirectionEnum flowDirection;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDISTRIBUTIONPORT"; 	}



///<summary>
///Returns attribute FlowDirection
///</summary>
public IfcFlowDirectionEnum FlowDirection {	get{ 	return flowDirection; } 	}


/// <summary>
/// Raises nesting around the base call so inherited attributes print without the closing
/// parenthesis; only the outermost call, back at nesting zero, closes the record.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcEntity.DebugEnum(flowDirection.ToString("G"), ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// Attributes are read in file order, so the inherited ones must be consumed by the base call
/// before the flow direction.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;

	// The last attribute of a record is followed by ")" rather than ","; only the outermost reader
	// (nesting zero) owns that final attribute.
	var delim = RStepDelimiter.Komma;
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	// If the enum text does not parse, TryParse leaves flowDirection at its default value instead
	// of failing the read.
	if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim,
				out var enumString))
		Enum.TryParse(enumString, out flowDirection);
}



/// <summary>
/// Only the outermost call opens and closes the entity; a refused EntityBegin skips the whole
/// transfer, inherited values included.
/// </summary>
public override void TransferData(IfcTransfer ts){
	if(ts.nesting == 0) if(!ts.EntityBegin(TypeString()))return; 	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;

	// A zero enum value is treated as unset and skipped when the target asks to ignore unset
	// enums.
	if(!ts.IgnoreEnumsNotSet() || flowDirection != 0) ts.AddEnum("FlowDirection", flowDirection.ToString("G"));
	if(ts.nesting == 0){ TransferAttached(ts); ts.EntityEnd(); 	}
}

} 	////End of auto-generated code

//
// Human edited from here onwards...
//
