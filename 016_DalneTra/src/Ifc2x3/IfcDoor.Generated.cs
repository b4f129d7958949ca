using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// Doors are typically provided in a building project to fill an opening in a wall or a roof. They are provided to allow people and materials to pass, provide security, and/or to  control the spread of fire and/or smoke. The IfcDoor defines the physical representation of such doors in IFC based projects.
/// 
/// The door type impleemnts the concepts of various types of doors, e.g. within a doorset see  <reference scheme="html" path="ifc/IFC2x3/TC1/html/ifcproductextension/lexical/IfcDoorStyleOperationEnum.htm">IfcDoorStyleOperationEnum</reference>, to be linked to the door style. 
/// 
/// </para><para>
/// NOTE In order to provide connectivity of doors to the containing spaces, IfcRelSpaceBoundary relationship can be used.
/// 
/// HISTORY New entity in IFC Release 
/// </para><summary>
public class IfcDoor : IfcBuildingElement {

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Amount of height that an object occupies linear measure.
	/// 	  
	/// Measures shall use the project's length units. A distance measured along a single line between two points, measured in degrees for angle, and that has the units applied as defined by the model.
	/// </para><summary>
	private IfcPositiveLengthMeasure overallHeight;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Amount of width that an object occupies linear measure.
	/// 	  
	/// Measures shall use the project's length units. A distance measured along a single line between two points, measured in degrees for angle, and that has the units applied as defined by the model.
	/// </para><summary>
	private IfcPositiveLengthMeasure overallWidth;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOOR"; 	}



///<summary>
///Returns attribute OverallHeight
///</summary>
public IfcPositiveLengthMeasure OverallHeight{ 	get{ 	return overallHeight;	} 	}



///<summary>
///Returns attribute OverallWidth
///</summary>
public IfcPositiveLengthMeasure OverallWidth{ 	get{ 	return overallWidth;	} 	}


/// <summary>
/// Inherited attributes print first, then height and width, matching the record order.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcType.DebugType(overallHeight, ref ds.firstAttrib);
	IfcType.DebugType(overallWidth, ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// Nesting is raised around the base read so the base ends its last attribute at a comma, leaving
/// height and width to this type.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;

	var delim = RStepDelimiter.Komma;
	// Both dimensions are optional; an absent value leaves the field unset.
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var attr))
		overallHeight = new IfcPositiveLengthMeasure(attr);

	// Width closes the record only when this type is the outermost reader.
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		overallWidth = new IfcPositiveLengthMeasure(attr);
}



/// <summary>
/// The entity is opened only at nesting zero; if EntityBegin refuses it, nothing is transferred and
/// attached data is skipped too.
/// </summary>
public override void TransferData(IfcTransfer ts){
	if(ts.nesting == 0) if(!ts.EntityBegin(TypeString()))return; 	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;

	// Inherited values are transferred first by the base call, then these two.
	TypeTransferData(ts, overallHeight, "OverallHeight");
	TypeTransferData(ts, overallWidth, "OverallWidth");
	// Attached data goes out before the entity is closed, and only by the outermost call.
	if(ts.nesting == 0){ TransferAttached(ts); ts.EntityEnd(); 	}
}

} 	////End of auto-generated code

//
// Human edited from here onwards...
//
