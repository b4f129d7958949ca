using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// <reference scheme="none" path="doorlining_and_framing.html">Door linings</reference> are additional building components that provide mounting or fixation to walls or wall openings, within which a door is provided. 
/// Additionally to that door linings can have visible building components representing trimmings, thresholds and other additional parts. The dimensions of the lining building components are specified by door lining properties.
/// 
/// In addtition the concept of the <reference scheme="none" path="doorlining_and_framing.html">door lining</reference>  different framing types that are 
/// applied within the walls around openings. Framings define building components that may be added to wall openings or attached to the wall around designed openings.
/// This is defined by a shape aspect referenced in the IfcDoorLiningProperties.
/// </para><para>
/// </para><ul>Two general approaches are possible:
/// <ol>explicit: the dimensions of the framing connected to the shape representation.</ol>
/// <ol>implicit: a set of dimensions specified by IfcDoorLiningProperties.</ol>
/// </ul>
/// <para>
/// NOTE  If door linings and framings are
/// modeled by separately building components, their spatial placement can be explictly modelled using the 
/// proper geometric or topological representation.  While general addtion and subtraction operations could be used as well, this is not supported by 
/// fire protection and security applications, such as access to voids, MvdXML and IfcDoctionary definitions.
/// 
/// HISTORY New entity in IFC Release 1.5</para><summary>
public class IfcDoorLiningProperties : IfcPropertySetDefinition {

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// 
	/// </para><para>
	/// HISTORY New attribute in IFC Release 2x2.</para>
	/// <para>
	/// </para><summary>
	private IfcPositiveLengthMeasure liningDepth;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Thickness of the door lining..
	/// </para><summary>
	private IfcPositiveLengthMeasure liningThickness;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Amount of height that an object occupies linear measure
	/// 
	/// Description: 	   
	/// Measures shall use the project's length units. A distance measured along a single line between two points, measured in degrees for angle, and that has the units applied as defined by the model.
	/// </para><summary>
	private IfcPositiveLengthMeasure thresholdDepth;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Thickness of the thresholds.
	/// </para><summary>
	private IfcPositiveLengthMeasure thresholdThickness;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Overall thickness of the transom lining, including the transom sizes of the top lining part and side lining parts.
	/// 
	/// NOTE:  If not provided, transom thickness is always equal to lining thickness.
	/// </para><summary>
	private IfcPositiveLengthMeasure transomThickness;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Height of the middle transom midrail, measured as offset between finished floor level and transom axis. Height allows the transom to be positioned relative to the finished floor level, where floor finish is left out (negative value) or included (positive value).
	/// 
	/// NOTE: If not provided (unset) the transom is located at the vertical center between smallest and heighest point of the lining, usually the lower and upper jamb or head jamb.
	/// </para><summary>
	private IfcLengthMeasure transomOffset;

	////<summary>
	///Definition from IFC: Describes by a length value how much back from the edge of the wall ensemble the door lining should be placed.
	///
	///Define the vertical offset value between the finsihed floor line to the relevant framing element.
	/// 
	/// Note: If not provided (unset), jamb is positioned at the relevant (let/right) side.
	///
	///HISTORY: New attribute in IFC Release2.2; changed in IFC2X3
	///</summary>
	private IfcLengthMeasure liningOffset;

	////<summary>
	///Definition from IFC:  Describes by a length value how much back from the edge of the wall ensemble the door lining threshold should be placed.
	///
	///Define the height value between the finsihed floor line to bottom of the threshold, negative length values meaning recessed below finished floor line.
	///</summary>
	private IfcLengthMeasure thresholdOffset;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Depth of the door lining the casings sit on. Applies to the top casing head and tapers down to be the same thickness of the hangers.
	/// 
	/// HISTORY New attribute in IFC Release 2x.</para>
	/// <para>
	/// </para><summary>
	private IfcPositiveLengthMeasure casingThickness;

	/// <summary>
	/// Casing depth is read right after casing thickness and before the shape aspect reference.
	/// </summary>
	private IfcPositiveLengthMeasure casingDepth;

	/// <summary>
	/// Stored as an id only; GetShapeAspectStyle resolves it through the database.
	/// </summary>
	private IfcId shapeAspectStyle;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOORLININGPROPERTIES"; 	}



///<summary>
///Returns attribute LiningDepth
///</summary>
public IfcPositiveLengthMeasure LiningDepth{ 	get{ 	return liningDepth;	} 	}



///<summary>
///Returns attribute LiningThickness
///</summary>
public IfcPositiveLengthMeasure LiningThickness{ 	get{ 	return liningThickness;	} 	}



///<summary>
///Returns attribute ThresholdDepth
///</summary>
public IfcPositiveLengthMeasure ThresholdDepth{ 	get{ 	return thresholdDepth;	} 	}



///<summary>
///Returns attribute ThresholdThickness
///</summary>
public IfcPositiveLengthMeasure ThresholdThickness{ 	get{ 	return thresholdThickness;	} 	}



///<summary>
///Returns attribute TransomThickness
///</summary>
public IfcPositiveLengthMeasure TransomThickness{ 	get{ 	return transomThickness;	} 	}



///<summary>
///Returns attribute TransomOffset
///</summary>
public IfcLengthMeasure TransomOffset{ 	get{ 	return transomOffset;	} 	}



///<summary>
///Returns attribute LiningOffset
///</summary>
public IfcLengthMeasure LiningOffset{ 	get{ 	return liningOffset;	} 	}



///<summary>
///Returns attribute ThresholdOffset
///</summary>
public IfcLengthMeasure ThresholdOffset{ 	get{ 	return thresholdOffset;	} 	}



///<summary>
///Returns attribute CasingThickness
///</summary>
public IfcPositiveLengthMeasure CasingThickness{ 	get{ 	return casingThickness;	} 	}



///<summary>
///Returns attribute CasingDepth
///</summary>
public IfcPositiveLengthMeasure CasingDepth{ 	get{ 	return casingDepth;	} 	}



///<summary>
///Returns attribute ShapeAspectStyle
///</summary>
public IfcId ShapeAspectStyle { 	get{ 	return shapeAspectStyle; } 	}

/// <summary>
/// Null when unset or when the referenced entity is not an IfcShapeAspect.
/// </summary>
public IfcShapeAspect? GetShapeAspectStyle()
{
	if (shapeAspectStyle != null)
		return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
	return null;
}


/// <summary>
/// Prints all eleven attributes after the inherited ones, in the same order as ReadStep.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcType.DebugType(liningDepth, ref ds.firstAttrib);
	IfcType.DebugType(liningThickness, ref ds.firstAttrib);
	IfcType.DebugType(thresholdDepth, ref ds.firstAttrib);
	IfcType.DebugType(thresholdThickness, ref ds.firstAttrib);
	IfcType.DebugType(transomThickness, ref ds.firstAttrib);
	IfcType.DebugType(transomOffset, ref ds.firstAttrib);
	IfcType.DebugType(liningOffset, ref ds.firstAttrib);
	IfcType.DebugType(thresholdOffset, ref ds.firstAttrib);
	IfcType.DebugType(casingThickness, ref ds.firstAttrib);
	IfcType.DebugType(casingDepth, ref ds.firstAttrib);
	DebugIfcId(shapeAspectStyle, ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// Inherited attributes are read by the base with raised nesting so they end at a comma, then the
/// ten measures and the reference follow.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;

	var delim = RStepDelimiter.Komma;
	// Every attribute here is optional; an absent one leaves its field unset.
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var attr))
		liningDepth = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		liningThickness = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		thresholdDepth = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		thresholdThickness = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		transomThickness = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		transomOffset = new IfcLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		liningOffset = new IfcLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		thresholdOffset = new IfcLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		casingThickness = new IfcPositiveLengthMeasure(attr);
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		casingDepth = new IfcPositiveLengthMeasure(attr);

	// Only the shape aspect reference, the final attribute, may end at ")".
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle);
}



/// <summary>
/// Property sets are transferred only when the target wants property definitions.
/// </summary>
public override void TransferData(IfcTransfer ts){
	if(!ts.TransferPropertyDefinition())return;
	// At the outermost level the set is opened under its type and name; a refused begin skips
	// everything.
	if(ts.nesting == 0) if(!ts.PropertyDefinitionBegin(TypeString(), Name.Val))return; 	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;

	// The shape aspect reference is not transferred; only the ten measures are.
	TypeTransferData(ts, liningDepth, "LiningDepth");
	TypeTransferData(ts, liningThickness, "LiningThickness");
	TypeTransferData(ts, thresholdDepth, "ThresholdDepth");
	TypeTransferData(ts, thresholdThickness, "ThresholdThickness");
	TypeTransferData(ts, transomThickness, "TransomThickness");
	TypeTransferData(ts, transomOffset, "TransomOffset");
	TypeTransferData(ts, liningOffset, "LiningOffset");
	TypeTransferData(ts, thresholdOffset, "ThresholdOffset");
	TypeTransferData(ts, casingThickness, "CasingThickness");
	TypeTransferData(ts, casingDepth, "CasingDepth");
	// Only the outermost call closes the property definition it opened.
	if(ts.nesting == 0) ts.PropertyDefinitionEnd();
}



} 	////End of auto-generated code

//
// Human edited from here onwards...
//
