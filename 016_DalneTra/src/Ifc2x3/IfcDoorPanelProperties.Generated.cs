using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// <reference scheme="none" path="door_panel_and_window_sash.html">Door panels</reference> are movable and/or removable panels used as part of 
/// <reference scheme="none" path="doorset.html">doors</reference>. 
/// Doors can either have one or more leaves, that are typically rigid parts of the door itselves.
/// The dimensions of each
/// building component specify the door dimensions. The IfcDoorPanelProperties extend the combined dimensions by function applicable for panels.
/// 
/// Panels are part of each other (panel within panel), while the smallest panel has the characteristics of a leaf.
/// 
/// HISTORY New entity in IFC Release 1.5</para><summary>
public class IfcDoorPanelProperties : IfcPropertySetDefinition {

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Overall total thickness of the door, which is projected towards the height direction.
	/// 
	/// HISTORY: New attribute in IFC Release2.2; mandatory in IFC2X3
	/// NOTE: If unset, leaf thickness will be used
	/// </para><summary>
	private IfcPositiveLengthMeasure panelDepth;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Defines OR
	/// leaf and panel operation type as defined in <reference scheme="none" path="ifcproductextension/lexical/ifcdoorpaneloperationenum.htm">IfcDoorPanelOperationEnum</reference>.
	/// 
	/// HISTORY: Plural attribute changed IfcDoorStyleOperationEnum to IfcDoorPanelOperationEnum, and changed from SET [1:2] to single. It is no longer OPTIONAL.
	/// </para><summary>
	private IfcDoorPanelOperationEnum panelOperation;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// horizontal location of the panel with regard to the overall door axes, as normalized ratio
	/// 
	/// HISTORY: New attribute in IFC Release2.2; changed in IFC2X3
	/// </para><summary>
	private IfcNormalisedRatioMeasure panelWidth;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// Type of panel position, such as left and right relative to wall axis.
	/// 
	/// HISTORY: Changed type IfcDoorPanelPositionEnum. IT was previously typed by IfcLabel. Now it is mandatory.
	/// </para><summary>
	private IfcDoorPanelPositionEnum panelPosition;

	////<summary>
	///Definition from IFC2x3: <para>
	/// </para><para>
	/// </para><para>
	/// HISTORY New attribute in IFC Release2x.</para>
	/// <para>
	/// </para><summary>
	private IfcId shapeAspectStyle;

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOORPANELPROPERTIES"; 	}



///<summary>
///Returns attribute PanelDepth
///</summary>
public IfcPositiveLengthMeasure PanelDepth{ 	get{ 	return panelDepth;	} 	}



///<summary>
///Returns attribute PanelOperation
///</summary>
public IfcDoorPanelOperationEnum PanelOperation{ 	get{ 	return panelOperation;	} 	}



///<summary>
///Returns attribute PanelWidth
///</summary>
public IfcNormalisedRatioMeasure PanelWidth{ 	get{ 	return panelWidth;	} 	}



///<summary>
///Returns attribute PanelPosition
///</summary>
public IfcDoorPanelPositionEnum PanelPosition{ 	get{ 	return panelPosition;	} 	}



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
/// Enum values print by their names, in the same order the record is read.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;

	IfcType.DebugType(panelDepth, ref ds.firstAttrib);
	IfcEntity.DebugEnum(panelOperation.ToString("G"), ref ds.firstAttrib);
	IfcType.DebugType(panelWidth, ref ds.firstAttrib);
	IfcEntity.DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);

	DebugIfcId(shapeAspectStyle, ref ds.firstAttrib); 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// Inherited attributes are read first with raised nesting, then depth, operation, width, position
/// and the reference.
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;

	var delim = RStepDelimiter.Komma;
	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var attr))
		panelDepth = new IfcPositiveLengthMeasure(attr);
	// Operation and position are required enums; unparseable text leaves the field at its default
	// value.
	if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, 
				out var enumString))
		Enum.TryParse(enumString, out panelOperation);

	if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
		panelWidth = new IfcNormalisedRatioMeasure(attr);
	if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, 
				out enumString))
		Enum.TryParse(enumString, out panelPosition);

	// The shape aspect reference is the last attribute and may end at ")" only when this type is
	// outermost.
	if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref shapeAspectStyle);
}



/// <summary>
/// Property sets are sent only when the target accepts property definitions; the shape aspect
/// reference is not sent.
/// </summary>
public override void TransferData(IfcTransfer ts){
	if(!ts.TransferPropertyDefinition())return;
	if(ts.nesting == 0) if(!ts.PropertyDefinitionBegin(TypeString(), Name.Val))return; 	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;

	TypeTransferData(ts, panelDepth, "PanelDepth");
	// A zero enum value counts as unset and is left out when the target ignores unset enums.
	if(!ts.IgnoreEnumsNotSet() || panelOperation != 0) ts.AddEnum("PanelOperation", panelOperation.ToString("G"));
	TypeTransferData(ts, panelWidth, "PanelWidth");
	if(!ts.IgnoreEnumsNotSet() || panelPosition != 0) ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
	// Only the outermost call closes the property definition.
	if(ts.nesting == 0) ts.PropertyDefinitionEnd();
}

} 	////End of auto-generated code

//
// Human edited from here onwards...
//
